/*
 * Checks three converters against small in-memory tables and one request object. The cases are
 * login rows, document rows, and a service request turned into a one-row DataTable.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class AccountRecordsTests
    {
        [Fact]
        public void LoginDetails_NameAndPasswordPerRow()
        {
            var logins = new LoginDetailsConvertor().LoginDetailsOutput(Tables.Make("LogiName,Password", new object[] { "asha", "s3cret" }, new object[] { "ravi", null }));

            Assert.Equal(new[] { "asha", "ravi" }, logins.Select(l => l.LoginName));
            // The LogiName column feeds LoginName. A null password cell is expected to come back
            // as empty text, not null.
            Assert.Equal(new[] { "s3cret", "" }, logins.Select(l => l.Password));
            // A null table gives null rather than an empty list.
            Assert.Null(new LoginDetailsConvertor().LoginDetailsOutput(null));
        }

        [Fact]
        public void Documents_ReadTheMemberNameColumnWithItsSpace()
        {
            // The column name contains a space, Member Name, and the converter must read it by
            // that exact name.
            DataTable table = Tables.Make("Member Name,Category,ReferenceNo,Description,FileID,FileType",
                new object[] { "Asha", "KYC", "PAN-1", "PAN card", "F1", "pdf" }, new object[] { "Ravi", "Insurance", "H-90", "Policy", "F2", "jpg" });

            var documents = new DocumentsConvertor().DocumentsOutput(table);

            Assert.Equal(new[] { "Asha", "Ravi" }, documents.Select(d => d.MemberName));
            Assert.Equal(new[] { "Insurance", "H-90", "Policy", "F2", "jpg" },
                new[] { documents[1].Category, documents[1].ReferenceNo, documents[1].Description, documents[1].FileID, documents[1].FileType });
            // A table that has the header but no rows also gives null.
            Assert.Null(new DocumentsConvertor().DocumentsOutput(Tables.Make("Member Name")));
        }

        [Fact]
        public void ServiceRequest_BecomesOneRow_WithEmptyTextForMissingValues()
        {
            ServiceRequestInputInfo input = new ServiceRequestInputInfo { RequestID = 0, GroupID = 3, RequestType = 2, RequestDate = new DateTime(2026, 12, 14),
                RequestTimeSlot = "10-12", RequestTypeofIDs = "4,5", ReportSendBy = "Email", Notes = "Call back" };

            DataTable table = new ServiceRequestConvertor().ServiceRequestToTable(input);

            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            // The expected item order is RequestID, GroupID, RequestType, RequestDate, time slot,
            // type IDs, ReportSendBy and Notes. Empty text then follows for each of the five unset
            // strings.
            Assert.Equal(new object[] { 0, 3, 2, new DateTime(2026, 12, 14), "10-12", "4,5", "Email", "Call back", "", "", "", "", "" }, row.ItemArray);
        }
    }
}
