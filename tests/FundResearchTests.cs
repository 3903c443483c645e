/*
 * Checks four fund research convertors: fund performance ranking, fund snapshot, the fund list of
 * an AMC, and mutual fund search. For each, a test checks the parameter list built from an input
 * object and the typed list built from a DataTable. The shared SnapShot and Benchmarks builders
 * give every period's return a distinct value, so a field read from the wrong column fails its
 * assertion. Further tests cover period codes, missing optional columns, unmatched benchmarks, the
 * quoting in the search filter, and the null returned for null or empty tables.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class FundResearchTests
    {
        const string SnapShotColumns = "FundID,Fund,AMCID,AMC,NAV,NAVDiff,BencID,BencName,FundMana,FundCategory,FundType,OpenDate,CloseDate,InceptionDate,"
            + "FundOption,CorpSize,MinimumInvestment,DiviAmou,BonuRatiFirsValu,Abs1Week,Abs1Month,Abs3Month,Abs6Month,Abs1Year,Abs3Year,Abs5Year,AbsoInce,"
            + "Anu1Week,Anu1Month,Anu3Month,Anu6Month,Anu1Year,Anu3Year,Anu5Year,AnnuInce";

        /// <summary>
        /// Only the fund option and the minimum investment vary between tests. NAV 25.00004 and
        /// NAVDiff 0.5 drive the NAV checks, and the Abs and Anu columns hold different values for
        /// every period.
        /// </summary>
        static DataTable SnapShot(string option, string minimum)
        {
            return Tables.Make(SnapShotColumns, new object[] { 7, "Alpha Fund", 2, "Alpha AMC", 25.00004, 0.5, 30, "Nifty 50", "R. Rao", "Large Cap", "Open",
                new DateTime(2010, 1, 4), new DateTime(2010, 1, 18), new DateTime(2010, 2, 1), option, 1200.5, minimum, 1.255m, 0.0,
                0.1, 1.0, 3.0, 6.0, 12.0, 36.0, 60.0, 300.0, 0.2, 2.0, 4.0, 7.0, 11.0, 10.0, 9.0, 8.0 });
        }

        /// <summary>
        /// The BencID 29 row is all 9.0, so picking the wrong row shows in the results. BencID 30
        /// matches the snapshot's BencID. The table has no inception column.
        /// </summary>
        static DataTable Benchmarks()
        {
            return Tables.Make("BencID,Annu1Week,Annu1Mont,Annu3Mont,Annu6Mont,Annu1Year,Annu3Year,Annu5Year",
                new object[] { 29, 9.0, 9.0, 9.0, 9.0, 9.0, 9.0, 9.0 },
                new object[] { 30, 0.3, 1.3, 3.3, 6.3, 12.3, 10.3, 9.3 });
        }

        [Fact]
        public void FundPerformance_ParametersAndReturnsOfTheRankingPeriod()
        {
            FundPerformanceInputInfo input = new FundPerformanceInputInfo { ShowTop = 10, Category = 5, RankingBasis = "M~3", FundType = "Growth", Returns = "Absolute" };
            var parameters = new FundPerformanceConvertor().FundPerformanceInputToParameters(input, "WMGold");

            Assert.Equal(new[] { "AppDBName", "IsAddedDefaultParameter", "UserID", "AppID", "DashID", "Top X Performing Funds",
                "Fund Performance Default Subcategory", "Fund Perfomance Default Period", "Fund Performance Default FundOption",
                "Fund Performance Default FundReturn", "IsCallFromRecomFund", "IsMobi" }, parameters.Select(p => p.Name));
            // The values are checked by position. The database name comes first. Then come true,
            // UserID 1, AppID 4 and DashID 4. Then come the five input fields, followed by false
            // and IsMobi 1.
            Assert.Equal(new object[] { "WMGold", true, 1, 4, 4, 10, 5, "M~3", "Growth", "Absolute", false, 1 }, parameters.Select(p => p.Value));

            DataTable table = Tables.Make("UniqueNo,Distid,AMCID,AMC,FundID,Fund Name,1 Week,1 Mth,3 Mth,6 Mth,1 Year,3 Yrs,5 Yrs,Ince.",
                new object[] { "U7", 9, 2, "Alpha AMC", 7, "Alpha Fund", 0.1, 1.0, 3.0, 6.0, 12.0, 36.0, 60.0, 300.0 },
                new object[] { "U8", 9, 2, "Alpha AMC", 8, "Beta Fund", 0.2, 2.0, 4.0, 7.0, 11.0, 10.0, 9.0, 8.0 });

            // The ranking code "M~3" selects the "3 Mth" column, so Returns holds 3.0 and 4.0.
            var funds = new FundPerformanceConvertor().FundPerformanceOutput(table, 5, "M~3");

            Assert.Equal(new[] { 3.0, 4.0 }, funds.Select(f => f.Returns));
            Assert.Equal(new[] { "U7", "U8" }, funds.Select(f => f.UniqueNo));
            Assert.Equal("Beta Fund", funds[1].FundName);
            // DistId is read from the "Distid" column.
            Assert.Equal(9, funds[1].DistId);
        }

        [Fact]
        public void FundPerformance_EachRankingCodeReadsItsColumn_OptionalColumnsMayBeAbsent()
        {
            // This table has no UniqueNo or Distid columns.
            DataTable table = Tables.Make("AMCID,AMC,FundID,Fund Name,1 Week,1 Mth,3 Mth,6 Mth,1 Year,3 Yrs,5 Yrs,Ince.",
                new object[] { 2, "Alpha AMC", 7, "Alpha Fund", 0.1, 1.0, 3.0, 6.0, 12.0, 36.0, 60.0, 300.0 });
            // "X~9" matches none of the known period codes.
            string[] codes = { "W~1", "M~1", "M~3", "M~6", "Y~1", "Y~3", "Y~5", "I~0", "X~9" };

            var returns = codes.Select(c => Assert.Single(new FundPerformanceConvertor().FundPerformanceOutput(table, 0, c)));

            // Each known code reads its own column, from "1 Week" through "Ince." An unknown code
            // gives 0.0 rather than an error.
            Assert.Equal(new[] { 0.1, 1.0, 3.0, 6.0, 12.0, 36.0, 60.0, 300.0, 0.0 }, returns.Select(f => f.Returns));
            // The missing UniqueNo column leaves the property null.
            Assert.Null(returns.First().UniqueNo);
            Assert.Null(new FundPerformanceConvertor().FundPerformanceOutput(null, 0, "W~1"));
        }

        [Fact]
        public void FundSnapShot_ParametersDetailsNavChartReturnsAndHoldings()
        {
            FundSnapShotInputInfo input = new FundSnapShotInputInfo { FundID = 7, NavStartDate = new DateTime(2025, 12, 1), NavEndDate = new DateTime(2026, 12, 1) };
            var parameters = new FundSnapShotConvertor().FundSnapShotInputToParameters(input);
            // TempFundTable holds a DataView. ShowTop is fixed at 15 and IsMobi at 1, and the NAV
            // dates pass as DateTime values rather than strings.
            Assert.Equal(new[] { "TempFundTable", "ShowTop", "IsMobi", "NavStartDate", "NavEndDate" }, parameters.Select(p => p.Name));
            Assert.Equal(new object[] { 15, 1, new DateTime(2025, 12, 1), new DateTime(2026, 12, 1) }, parameters.Skip(1).Select(p => p.Value));
            DataRowView fund = Assert.Single(((DataView)parameters[0].Value).Cast<DataRowView>());
            // The single fund row is marked Select true and carries FundID 7 as its LookupID.
            Assert.Equal(new object[] { true, 7 }, new[] { fund["Select"], fund["LookupID"] });

            FundSnapShotBasicInfo details = Assert.Single(new FundSnapShotConvertor().FundSnapShotOutputBasicInfo(SnapShot("Dividend", "5000")));
            // NAV 25.00004 comes out as 25.0. The expected NAVChangePerc of 2.0 equals NAVDiff 0.5
            // as a percentage of 25.
            Assert.Equal(25.0, details.NAV);
            Assert.Equal(2.0, details.NAVChangePerc);
            // All three dates are written as dd/MM/yyyy.
            Assert.Equal(new[] { "04/01/2010", "18/01/2010", "01/02/2010" }, new[] { details.LaunchDate, details.NFOCloseDate, details.InceptionDate });
            // The MinimumInvestment cell is the string "5000", and it comes out as the number
            // 5000.0.
            Assert.Equal(5000.0, details.MinInvestment);
            // With the Dividend option, DiviAmou 1.255 is shown at two places as "1.26".
            Assert.Equal("1.26", details.LastDividend);
            Assert.Equal(30, details.BenchID);
            Assert.Equal("Nifty 50", details.BenchMark);
            Assert.Equal(36.0, details.Abs3Year);
            Assert.Equal(8.0, details.AnnuInce);

            DataTable navs = Tables.Make("FundID,NAVDate,NAV", new object[] { 7, new DateTime(2026, 12, 1), 25.1 }, new object[] { 7, new DateTime(2026, 12, 2), 25.3 });
            var chart = new FundSnapShotConvertor().FundSnapShotOutputNAVChart(navs);
            Assert.Equal(new[] { 25.1, 25.3 }, chart.Select(c => c.NAV));
            Assert.Equal(new DateTime(2026, 12, 2), chart[1].NAVDate);

            // With BencID 30 and the setting "1", all eight periods are listed from one week to
            // inception.
            var periods = new FundSnapShotConvertor().FundSnapShotOutputPerformance(Benchmarks(), SnapShot("Growth", "N.A."), 30, "1");
            Assert.Equal(new[] { "1 Week", "1 Month", "3 Months", "6 Months", "1 Year", "3 Years", "5 Years", "Inception" }, periods.Select(p => p.PeriodName));
            Assert.Equal(new[] { 0.1, 1.0, 3.0, 6.0, 12.0, 36.0, 60.0, 300.0 }, periods.Select(p => p.AbsoluteReturn));
            Assert.Equal(new[] { 0.2, 2.0, 4.0, 7.0, 11.0, 10.0, 9.0, 8.0 }, periods.Select(p => p.AnuliasedReturn));
            // Benchmark returns come from the BencID 30 row. Inception has no benchmark column, so
            // it is 0.0.
            Assert.Equal(new[] { 0.3, 1.3, 3.3, 6.3, 12.3, 10.3, 9.3, 0.0 }, periods.Select(p => p.BenchmarkReturn));

            DataTable sectors = Tables.Make("InduSect,PercHold,MarkValu", new object[] { "Banks", 20.5, 1000.0 }, new object[] { "IT", 10.0, 500.0 });
            var bySector = new FundSnapShotConvertor().FundSnapShotSectWiseAssetAlloc(sectors);
            Assert.Equal(new[] { "Banks", "IT" }, bySector.Select(s => s.Description));
            // MarketValue is read from MarkValu, and Description from InduSect.
            Assert.Equal(new[] { 1000.0, 500.0 }, bySector.Select(s => s.MarketValue));

            DataTable companies = Tables.Make("CompShorName,PercHold", new object[] { "HDFC Bank", 9.5 }, new object[] { "Infosys", 7.25 });
            var byCompany = new FundSnapShotConvertor().FundSnapShotCompWiseAssetAlloc(companies);
            Assert.Equal(new[] { "HDFC Bank", "Infosys" }, byCompany.Select(c => c.Description));
            // Company allocations carry only the name and PercHold.
            Assert.Equal(new[] { 9.5, 7.25 }, byCompany.Select(c => c.AllocPerc));
        }

        [Fact]
        public void FundSnapShot_SettingZeroKeepsLongPeriods_AndNoBenchmarkRowGivesZero()
        {
            // BencID 99 matches no benchmark row, and the setting is "0".
            var periods = new FundSnapShotConvertor().FundSnapShotOutputPerformance(Benchmarks(), SnapShot("Growth", "N.A."), 99, "0");

            // The setting "0" drops the periods shorter than a year, leaving four.
            Assert.Equal(new[] { "1 Year", "3 Years", "5 Years", "Inception" }, periods.Select(p => p.PeriodName));
            Assert.All(periods, p => Assert.Equal(0.0, p.BenchmarkReturn));
            // With a benchmark table that has no rows, the whole list is null, not just the
            // benchmark values.
            Assert.Null(new FundSnapShotConvertor().FundSnapShotOutputPerformance(Tables.Make("BencID"), SnapShot("Growth", "N.A."), 30, "1"));
        }

        [Fact]
        public void FundSnapShot_GrowthOptionAndMissingMinimum_AndEmptyTablesGiveNull()
        {
            FundSnapShotBasicInfo details = Assert.Single(new FundSnapShotConvertor().FundSnapShotOutputBasicInfo(SnapShot("Growth", "N.A.")));

            // A Growth fund shows "N.A." for LastDividend, even though its DiviAmou is 1.255.
            Assert.Equal("N.A.", details.LastDividend);
            // The non-numeric minimum "N.A." becomes 0.0.
            Assert.Equal(0.0, details.MinInvestment);
            Assert.Null(new FundSnapShotConvertor().FundSnapShotOutputBasicInfo(null));
            // A table with columns but no rows gives null, just as a null table does.
            Assert.Null(new FundSnapShotConvertor().FundSnapShotOutputNAVChart(Tables.Make("FundID")));
            Assert.Null(new FundSnapShotConvertor().FundSnapShotSectWiseAssetAlloc(null));
            Assert.Null(new FundSnapShotConvertor().FundSnapShotCompWiseAssetAlloc(null));
        }

        [Fact]
        public void FundsOfAnAMC_LikePatternAndFundNames()
        {
            var parameters = new FundsForAMCConvertor().FundsForAMCInputToParameters(new FundsForAMCInputInfo { PrefixText = "eq", ContextKey = "2" });

            Assert.Equal(new[] { "SearStr", "AMCID", "FundID" }, parameters.Select(p => p.Name));
            // PrefixText is wrapped in % signs to make a LIKE pattern. ContextKey stays the string
            // "2", and FundID is always 0.
            Assert.Equal(new object[] { "%eq%", "2", 0 }, parameters.Select(p => p.Value));

            DataTable table = Tables.Make("FundID,FundShorName", new object[] { 7, "Alpha Equity" }, new object[] { 8, "Beta Equity" });
            var funds = new FundsForAMCConvertor().FundsForAMCOutput(table);
            Assert.Equal(new[] { 7, 8 }, funds.Select(f => f.FundID));
            Assert.Equal(new[] { "Alpha Equity", "Beta Equity" }, funds.Select(f => f.FundName));
            Assert.Null(new FundsForAMCConvertor().FundsForAMCOutput(null));
        }

        [Fact]
        public void MutualFundSearch_WhereClauseAndRows()
        {
            SearchMutualFundInputInfo input = new SearchMutualFundInputInfo { AMCID = 2, FundClassID = 5, Scheme = "Reddy's", CurrentPage = 1, PageSize = 20, ISMobileApp = true };
            var parameters = new SearchMutualFundConvertor().SearchMutualFundInputToParameters(input);

            Assert.Equal(new[] { "CurrentPage", "TotalSize", "Period", "ISPaging", "Where", "IsMobile" }, parameters.Select(p => p.Name));
            // The clause joins the filters with AND. The apostrophe in "Reddy's" appears as four
            // quotes, and the pattern's own quotes are doubled, so the text is quoted twice over.
            // TotalSize carries PageSize, while Period and ISPaging are 0.
            Assert.Equal(new object[] { 1, 20, 0, 0, "AMCID=2 AND FundClassID=5 AND [Fund Short Name] like ''%Reddy''''s%''", true }, parameters.Select(p => p.Value));

            DataTable table = Tables.Make("SchemeName,UniqueNo,DistId,LookUpID,AMC,LookUpDescription",
                new object[] { "Alpha Fund - Growth", "U7", 9, 7, "Alpha", "Equity" },
                new object[] { "Beta Fund", "U8", 9, 8, "Beta", "Debt" });
            var funds = new SearchMutualFundConvertor().SearchMutualFundOutput(table);
            // FundName is built from AMC plus a space plus LookUpDescription. The scheme name goes
            // to FundFullName instead.
            Assert.Equal(new[] { "Alpha Equity", "Beta Debt" }, funds.Select(f => f.FundName));
            Assert.Equal(new[] { "Alpha Fund - Growth", "Beta Fund" }, funds.Select(f => f.FundFullName));
            // FundID is read from LookUpID, and DistID from DistId.
            Assert.Equal(8, funds[1].FundID);
            Assert.Equal(9, funds[1].DistID);
        }

        [Fact]
        public void MutualFundSearch_EachFilterAloneStartsTheClause_AndOptionalColumnsMayBeAbsent()
        {
            // A local helper that returns only the Where value from the built parameters.
            string Where(SearchMutualFundInputInfo input) =>
                (string)new SearchMutualFundConvertor().SearchMutualFundInputToParameters(input).Single(p => p.Name == "Where").Value;

            // With no filter set the clause is empty. A single filter starts the clause without a
            // leading AND.
            Assert.Equal("", Where(new SearchMutualFundInputInfo()));
            Assert.Equal("FundClassID=5", Where(new SearchMutualFundInputInfo { FundClassID = 5 }));
            Assert.Equal("[Fund Short Name] like ''%gilt%''", Where(new SearchMutualFundInputInfo { Scheme = "gilt" }));

            SearchMutualFundInfo fund = Assert.Single(new SearchMutualFundConvertor().SearchMutualFundOutput(
                Tables.Make("LookUpID,AMC,LookUpDescription", new object[] { 7, "Alpha", "Equity" })));
            // Without a SchemeName column, FundFullName stays null.
            Assert.Null(fund.FundFullName);
            Assert.Null(new SearchMutualFundConvertor().SearchMutualFundOutput(null));
        }
    }
}
