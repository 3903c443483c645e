/*
 * Checks HomeConvertor, which turns home request fields and a database name into parameters and
 * turns an asset class table into a list. Rows with a blank Amount are skipped, amounts given as
 * strings round to whole numbers, and a null or empty table gives null.
 */
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class HomeConvertorTests
    {
        [Fact]
        public void HomeOutput_SkipsRowsWithoutAmount_AndRoundsToEven()
        {
            DataTable table = Tables.Make("AssetClassID,AssetClassDesc,AsOn,Amount",
                new object[] { 1, "Equity", "14/12/2026", "1500.5" },
                new object[] { 2, "Debt", "14/12/2026", "" },
                new object[] { 3, "Gold", "13/12/2026", "2501.5" });

            // Amounts arrive as strings. The Debt row's empty string is dropped rather than read
            // as zero.
            var items = new HomeConvertor().HomeOutput(table);

            Assert.Equal(new[] { 1, 3 }, items.Select(i => i.AssetClassID));
            // Ties round to even: 1500.5 becomes 1500 and 2501.5 becomes 2502.
            Assert.Equal(new[] { 1500d, 2502d }, items.Select(i => i.Amount));
            Assert.Equal("Gold", items[1].AssetClassDesc);
            Assert.Equal("13/12/2026", items[1].AsOn);
        }

        [Fact]
        public void HomeInputToParameters_PassesTheRequestAndTheDatabase()
        {
            var parameters = new HomeConvertor().HomeInputToParameters(new HomeInputInfo { IsGroupWise = true, MembID = 12, GroupID = 3 }, "WMGold");

            Assert.Equal(new[] { "IsGroupWise", "MembID", "GroupID", "DBName", "IsMobileApp" }, parameters.Select(p => p.Name));
            // The database name is added after the input fields, and IsMobileApp is sent as the
            // string "1".
            Assert.Equal(new object[] { true, 12, 3, "WMGold", "1" }, parameters.Select(p => p.Value));
        }

        [Fact]
        public void HomeOutput_NullOrEmptyTable_GivesNull()
        {
            Assert.Null(new HomeConvertor().HomeOutput(null));
            Assert.Null(new HomeConvertor().HomeOutput(Tables.Make("Amount")));
        }
    }
}
