/*
 * Checks that the reversal convertor turns each row of a result table into one reversal entry,
 * kept in table order, and that a table with no rows gives a null list instead of an empty one.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class RecentReversalConertorTests
    {
        [Fact]
        public void Reversals_MapEachRow_AndAnEmptyTableLeavesTheListNull()
        {
            DataTable table = Tables.Make("Investor,FundFullName,Amount,Date,FundCateDesc,MembID,GrouID,TranTypeDesc,TranTypeID",
                new object[] { "Asha", "Alpha Fund", 1000.5, new DateTime(2026, 12, 1), "Equity", 12, 3, "Purchase Reversal", 21 },
                new object[] { "Ravi", "Beta Fund", 250.0, new DateTime(2026, 12, 2), "Debt", 13, 3, "SIP Reversal", 22 });

            var reversals = new RecentReversalConertor().ReversalOutput(table).GetReversalData;

            Assert.Equal(new[] { "Asha", "Ravi" }, reversals.Select(r => r.InvestorName));
            // TransactionType is expected to hold the TranTypeID number as text ("21", "22"), not
            // the TranTypeDesc wording.
            Assert.Equal(new[] { "21", "22" }, reversals.Select(r => r.TransactionType));
            Assert.Equal("Debt", reversals[1].FundDec);
            Assert.Equal(13, reversals[1].membid);
            Assert.Equal(3, reversals[1].grouid);
            Assert.Equal(new DateTime(2026, 12, 2), reversals[1].Date);
            // This table has only an Investor column and no rows, so no mapping is attempted and
            // the list stays null.
            Assert.Null(new RecentReversalConertor().ReversalOutput(Tables.Make("Investor")).GetReversalData);
        }
    }
}
