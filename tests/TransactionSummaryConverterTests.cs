/*
 * Checks how the transaction summary converter builds its output from a transaction table. It
 * sorts rows by scheme name and masks folio numbers when the flag is "1". It also lists distinct
 * schemes and investors and carries through a record count from the caller. Every test reads one
 * shared three-row table.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class TransactionSummaryConverterTests
    {
        static DataTable Transactions()
        {
            // Folios of nine, four and two characters show which ones masking changes, and the two
            // Zeta Fund rows test how equal scheme names are ordered.
            return Tables.Make("FundFullName,Folio No.,Date,Investor,Transaction Type,Units,Amount,IsInward,Holding,TranID",
                new object[] { "Zeta Fund", "123456789", new DateTime(2026, 3, 5), "Asha", "Purchase", "10.1234", "1000.5", true, "Single", 1 },
                new object[] { "Alpha Fund", "1234", new DateTime(2026, 3, 6), "", "Redemption", "2", "250", false, "Joint", 2 },
                new object[] { "Zeta Fund", "55", new DateTime(2026, 3, 7), "Asha", "SIP", "1", "100", true, "Single", 3 });
        }

        [Fact]
        public void TransactionSummary_SortsBySchemeAndListsDistinctSchemesAndInvestors()
        {
            TransactionSummaryOutputInfo output = new TransactionSummaryConverter().GetTransactionSummaryOutput(Transactions(), "1", 250UL);

            // Alpha Fund sorts first, and the two Zeta Fund rows keep their input order, TranID 1
            // before 3.
            Assert.Equal(new[] { 2, 1, 3 }, output.lstTransactionSummaryOutputInfo.Select(t => t.TranID));
            // With masking on, "123456789" becomes five asterisks plus its last four characters,
            // while "1234" and "55" are left as they are.
            Assert.Equal(new[] { "1234", "*****6789", "55" }, output.lstTransactionSummaryOutputInfo.Select(t => t.FolioNo));
            TransactionSummaryOutputInfo first = output.lstTransactionSummaryOutputInfo[1];
            // The date 5 March 2026 is expected as day/month/two-digit year, "05/03/26".
            Assert.Equal(new[] { "05/03/26", "Asha", "Purchase", "10.1234", "1000.5", "Single" },
                new[] { first.Date, first.InvesterName, first.TransactionType, first.Units, first.Amount, first.Holding });
            Assert.True(first.IsInward);
            // Distinct schemes follow first-seen input order (Zeta before Alpha), not the sorted
            // order.
            Assert.Equal(new[] { "Zeta Fund", "Alpha Fund" }, output.lstDistinctSchemeName.Select(s => s.SchemeName));
            // The empty investor name counts as its own distinct entry.
            Assert.Equal(new[] { "Asha", "" }, output.lstDistinctInvestorName.Select(i => i.InvesterName));
            // RecordCount is the 250 passed in, not the three rows in the table.
            Assert.Equal(250UL, output.RecordCount);
        }

        [Fact]
        public void WithoutMasking_FolioIsShownInFull()
        {
            TransactionSummaryOutputInfo output = new TransactionSummaryConverter().GetTransactionSummaryOutput(Transactions(), "0", 3UL);

            Assert.Equal("123456789", output.lstTransactionSummaryOutputInfo[1].FolioNo);
        }

        [Fact]
        public void GetDistinctRecords_DropsDuplicatesAcrossTheGivenColumnsOnly()
        {
            // Zeta Fund rows 1 and 3 share both FundFullName and Holding "Single", so one is
            // dropped. Two rows remain, in first-seen order.
            DataTable distinct = TransactionSummaryConverter.GetDistinctRecords(Transactions(), new[] { "FundFullName", "Holding" });

            // Only the named columns are kept in the result.
            Assert.Equal(2, distinct.Columns.Count);
            Assert.Equal(new[] { "Zeta Fund", "Alpha Fund" }, distinct.Rows.Cast<DataRow>().Select(r => (string)r["FundFullName"]));
        }
    }
}
