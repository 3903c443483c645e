/*
 * Checks how ActiveSIPConvertor builds report parameters from a request and how it maps SIP table
 * rows. This includes the N/A and empty-text defaults it uses for missing values.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class ActiveSIPConvertorTests
    {
        [Fact]
        public void ActiveSIPs_ParametersAndRows()
        {
            // The second argument, 2, comes out as the ReportBasis value.
            var parameters = new ActiveSIPConvertor().ActiveSIPInputToParameters(new ActiveSIPInputInfo { GroupMembID = 12, IsGroupWise = true }, 2);

            Assert.Equal(new[] { "TempCustomerTable", "isInvestorWise", "IsCRM", "ReportType", "ParagraphBefore", "ParagraphAfter", "ShowPartialFolioNo", "ReportBasis" },
                parameters.Select(p => p.Name));
            // With IsGroupWise true, isInvestorWise is 0 and IsCRM is true. ShowPartialFolioNo is
            // empty text when no third argument is given.
            Assert.Equal(new object[] { 0, true, 0, "", "", "", 2 }, parameters.Skip(1).Select(p => p.Value));
            DataView customers = (DataView)parameters[0].Value;
            // The first parameter is a DataView over one row whose LookUpID holds GroupMembID as
            // text, so 12 becomes "12".
            Assert.Equal("12", Assert.Single(customers.Cast<DataRowView>())["LookUpID"]);

            DataTable sips = Tables.Make("MembID,SIPID,MemberName,FoliID,FundID,AMCFundName,SipAmount,Frequency,FolioNumber,StarDate,EndDate,SIPDueDate,BalInst",
                new object[] { 12, 501, "Asha", 40, 7, "Alpha Fund", 2500.0, "Monthly", "F-40", "05/01/2025", "05/12/2027", "05/01/2027", "36" },
                new object[] { 13, 502, "Ravi", 41, 8, "Beta Fund", 1000.0, "Quarterly", "F-41", null, "N/A", null, null });

            var rows = new ActiveSIPConvertor().ActiveSIPOutput(sips);

            Assert.Equal(new[] { 501, 502 }, rows.Select(r => r.SIPID));
            Assert.Equal(new[] { "05/01/2025", "05/12/2027", "05/01/2027", "36" }, new[] { rows[0].SIPStartDate, rows[0].SIPEndDate, rows[0].SIPDueDate, rows[0].BalInst });
            // Null start and due dates and an N/A end date all come out as N/A. A null BalInst
            // comes out as empty text.
            Assert.Equal(new[] { "N/A", "N/A", "N/A", "" }, new[] { rows[1].SIPStartDate, rows[1].SIPEndDate, rows[1].SIPDueDate, rows[1].BalInst });
            // Differently named columns map across: FoliID to FolioID, AMCFundName to FundName,
            // Frequency to FrequencyDesc, and SipAmount to SIPAmount.
            Assert.Equal(41, rows[1].FolioID);
            Assert.Equal("Beta Fund", rows[1].FundName);
            Assert.Equal("Quarterly", rows[1].FrequencyDesc);
            Assert.Equal(1000.0, rows[1].SIPAmount);
        }

        [Fact]
        public void InvestorWiseRequest_SendsOne_AndAnEmptyTableGivesNull()
        {
            var parameters = new ActiveSIPConvertor().ActiveSIPInputToParameters(new ActiveSIPInputInfo { GroupMembID = 12, IsGroupWise = false }, 0, "1");

            // IsGroupWise false flips isInvestorWise to 1, and the third argument fills
            // ShowPartialFolioNo.
            Assert.Equal(1, parameters.Single(p => p.Name == "isInvestorWise").Value);
            Assert.Equal("1", parameters.Single(p => p.Name == "ShowPartialFolioNo").Value);
            // A table with only a header gives null.
            Assert.Null(new ActiveSIPConvertor().ActiveSIPOutput(Tables.Make("MembID")));
        }
    }
}
