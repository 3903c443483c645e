/*
 * Checks two differently spelled classes. AssetAllocationConvertor builds report parameters and
 * maps company and sector rows. AssetAllocationConverter maps summary and detail rows into holder
 * objects whose amounts stay as text.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class AssetAllocationTests
    {
        [Fact]
        public void CompanyAndSectorWise_ParametersAndRows()
        {
            AssetAllocationInputInfo input = new AssetAllocationInputInfo { GroupMembID = 3, IsGroupWise = true, FundCateID = 1, AssetAllocationType = 2 };
            // The input is group-wise with FundCateID 1 and AssetAllocationType 2, and those two
            // values come out last in the parameter list.
            var parameters = new AssetAllocationConvertor().AssetAllocInputToParameters(input);

            Assert.Equal(new[] { "TempCustomers", "TransactionsUptoDate", "ShowTop", "graphs", "PageBreak", "groupWise", "FundCateID", "AssetAllocationType" },
                parameters.Select(p => p.Name));
            // The expected fixed values are today's date formatted dd/MMM/yyyy, ShowTop 1500,
            // graphs as the text false, PageBreak Yes, and groupWise true.
            Assert.Equal(new object[] { DateTime.Now.ToString("dd/MMM/yyyy"), 1500, "false", "Yes", true, 1, 2 }, parameters.Skip(1).Select(p => p.Value));
            DataView customers = (DataView)parameters[0].Value;
            // Group-wise input names the single customer column GrouID and stores GroupMembID as
            // text, so 3 becomes "3".
            Assert.Equal("GrouID", customers.Table.Columns[0].ColumnName);
            Assert.Equal("3", customers[0]["GrouID"]);

            DataTable companies = Tables.Make("CompName,PERCHOLD", new object[] { "Dr Reddy's", 4.5m }, new object[] { "Infosys", 3.25m });
            var byCompany = new AssetAllocationConvertor().AssetAllocationCompanyWiseOutput(companies);
            // An apostrophe is removed from a company name, while a name without one passes
            // through unchanged, and PERCHOLD feeds AllocPerc as an unrounded decimal.
            Assert.Equal(new[] { "Dr Reddys", "Infosys" }, byCompany.Select(c => c.Description));
            Assert.Equal(new[] { 4.5m, 3.25m }, byCompany.Select(c => c.AllocPerc));

            DataTable sectors = Tables.Make("Sector,PERCHOLD,MarketValue", new object[] { "Banks", 20.5m, 2.5m }, new object[] { "Pharma", 10m, 3.5m });
            var bySector = new AssetAllocationConvertor().AssetAllocationSectorWiseOutput(sectors);
            Assert.Equal(new[] { "Banks", "Pharma" }, bySector.Select(s => s.Description));
            // MarketValue comes out as whole numbers, and the expected values fit rounding half to
            // even. Under that rule 2.5 gives 2 and 3.5 gives 4, whereas rounding half away from
            // zero would give 3 and 4.
            Assert.Equal(new[] { 2m, 4m }, bySector.Select(s => s.MarketValue));
        }

        [Fact]
        public void InvestorWiseRequest_UsesMembIDColumn_AndEmptyTablesGiveNull()
        {
            var parameters = new AssetAllocationConvertor().AssetAllocInputToParameters(new AssetAllocationInputInfo { GroupMembID = 12 });

            // Leaving IsGroupWise at its default of false switches the customer column to MembID.
            Assert.Equal("MembID", ((DataView)parameters[0].Value).Table.Columns[0].ColumnName);
            // A null table and a table with only a header both give null.
            Assert.Null(new AssetAllocationConvertor().AssetAllocationCompanyWiseOutput(null));
            Assert.Null(new AssetAllocationConvertor().AssetAllocationSectorWiseOutput(Tables.Make("Sector")));
        }

        [Fact]
        public void SummaryAndDetails_KeepAmountsAsText_InAHolder()
        {
            DataTable summary = Tables.Make("MembID,FullName,EquityAUM,DebitAUM,HybridAUM,Total",
                new object[] { 12, "Asha", "1000.50", "200", "0", "1200.50" },
                new object[] { 13, "Ravi", null, "50", "25", "75" });
            // The summary and detail mappers return a holder, and the rows are read from its list.
            var summaryOut = new AssetAllocationConverter().GetAssetAllocationSummaryOutput(summary).lstNewAssetAllocationSummaryOutputInfo;
            Assert.Equal(new[] { "Asha", "Ravi" }, summaryOut.Select(s => s.FullName));
            // Amounts stay as the cell text, so 1000.50 keeps its trailing zero, and a null cell
            // becomes empty text.
            Assert.Equal(new[] { "1000.50", "" }, summaryOut.Select(s => s.EquityAUM));
            Assert.Equal("1200.50", summaryOut[0].Total);

            DataTable details = Tables.Make("MembID,FullName,FundCateID,FundCateDesc,FundClasDesc,FundFullName,Units,AUM",
                new object[] { 12, "Asha", 1, "Equity", "Large Cap", "Alpha Fund", "10.125", "1000.50" },
                new object[] { 12, "Asha", 2, "Debt", "Liquid", "Beta Fund", "3", "200" });
            var detailsOut = new AssetAllocationConverter().GetAssetAllocationDetailsOutput(details).lstNewAssetAllocationDetailsOutputInfo;
            Assert.Equal(new[] { 1, 2 }, detailsOut.Select(d => d.FundCateID));
            Assert.Equal("Liquid", detailsOut[1].FundClasDesc);
            // Units text such as 10.125 is copied unchanged, while FundCateID is read as an int.
            Assert.Equal("10.125", detailsOut[0].Units);

            // A table with only a header gives a holder with an empty list, unlike the Convertor
            // methods above, which give null.
            Assert.Empty(new AssetAllocationConverter().GetAssetAllocationSummaryOutput(Tables.Make("MembID")).lstNewAssetAllocationSummaryOutputInfo);
        }
    }
}
