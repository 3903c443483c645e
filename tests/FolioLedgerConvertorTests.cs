/*
 * Checks how FolioLedgerConvertor turns a folio ledger request into named parameters, and how it
 * turns summary and transaction tables into FolioSummary and FolioTransactionDetails objects. Each
 * test builds its input with Tables.Make from a comma-separated column list and object rows, calls
 * a fresh convertor, and checks each output field's rounding, date format and fallback. The Days
 * rules and the null handling for empty tables each get their own test.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class FolioLedgerConvertorTests
    {
        /// <summary>
        /// The Summary helper fills these columns in this order. Most decimals sit on a tie at the
        /// rounding digit, so the expected values also show which way ties go.
        /// </summary>
        const string SummaryColumns = "InvestedSince,Purchases,SwitchIn,DividendReInv,Redemption,SwitchOut,DividendPayout,UnitsHeld,AvgCost,PresentNav,"
            + "MarketValue,XIRR,AbsRet,ShortName,SecoApplName,ThirApplName,ModeOfHoldDescription";
        const string TransactionColumns = "TranDate,TranTypeDesc,TradPric,STT,IsInward,CreditAmount,CreditUnits,DebitAmount,DebitUnits,cbunits,Tax,StampDuty";

        /// <summary>
        /// Builds a one-row summary table. A null investedSince lets a test check the output when
        /// there is no investment date.
        /// </summary>
        static DataTable Summary(DateTime? investedSince)
        {
            return Tables.Make(SummaryColumns, new object[] { investedSince, 10000.5m, 2.5m, 0m, 3.5m, 0m, 0m, 10.12345m, 98.765m, 110.12345m, 11250.5m,
                8.125m, 12.555m, "Asha", "Ravi", "", "Joint" });
        }

        [Fact]
        public void FolioLedger_ParametersSummaryAndTransactions()
        {
            FolioLedgerInputInfo input = new FolioLedgerInputInfo { FolioID = 40, MembID = 12, IsGroupWise = true, FundID = 7, IsSummary = true };
            var parameters = new FolioLedgerConvertor().FolioLedgerInputToParameters(input);

            // callByMail appears twice in the list: first with the value true, then with 1, as the
            // next assertion checks.
            Assert.Equal(new[] { "TempFolio", "callByMail", "callByMail", "TempGroup", "StartDate", "EndDate", "tranPeriodCheck", "CalculateXIRR",
                "IsNotRedeemed", "IgnoreRedeemedFolio", "FundID", "IsFolioSummary", "IsMobileApp", "userID", "AppID", "ConsiderReversalTransactions" },
                parameters.Select(p => p.Name));
            Assert.Equal(new object[] { true, 1 }, parameters.Skip(1).Take(2).Select(p => p.Value));
            // From StartDate on, both dates go as the string "NULL" and IsMobileApp as the string
            // "1". userID and AppID are the ints 1 and 4.
            Assert.Equal(new object[] { "NULL", "NULL", false, true, true, false, 7, true, "1", 1, 4, true }, parameters.Skip(4).Select(p => p.Value));
            // TempFolio and TempGroup are DataViews. FolioID 40 and MembID 12 arrive in them as
            // the strings "40" and "12".
            Assert.Equal("40", ((DataView)parameters[0].Value)[0]["FoliID"]);
            Assert.Equal("12", ((DataView)parameters[3].Value)[0]["LookUpID"]);

            DataTable folio = Tables.Make("cbunits,TranDate,NAVDate", new object[] { 10.5m, new DateTime(2026, 11, 1), new DateTime(2021, 4, 10) });
            // This folio holds units and has a NAVDate of 10 April 2021, nine days after
            // InvestedSince. Days is expected as "10".
            FolioSummary summary = Assert.Single(new FolioLedgerConvertor().FolioLedgerSummaryOutput(Summary(new DateTime(2021, 4, 1)), folio));
            Assert.Equal("01/04/2021", summary.InvestedSince);
            Assert.Equal("10", summary.Days);
            // Ties go to the even digit at each field's precision. At no decimals, 10000.5 becomes
            // 10000, 2.5 becomes 2 and Redemption 3.5 becomes 4. At three places, 10.12345 becomes
            // 10.123. At two, 98.765 becomes 98.76, 8.125 becomes 8.12 and 12.555 becomes 12.56.
            // At four, 110.12345 becomes 110.1234.
            Assert.Equal(new[] { 10000m, 2m, 4m, 11250m, 10.123m, 98.76m, 110.1234m, 8.12m, 12.56m },
                new[] { summary.Purchases, summary.SwitchIn, summary.Redemptions, summary.MarketValue, summary.UnitsHeld, summary.AvgCost, summary.PresentNav,
                    summary.XIRR, summary.AbsRet });
            Assert.Equal(new[] { "Asha", "Ravi", "", "Joint" }, new[] { summary.InvestorName, summary.SecondApplName, summary.ThirdApplName, summary.ModeOfHoldDescription });

            DataTable transactions = Tables.Make(TransactionColumns,
                new object[] { new DateTime(2021, 4, 1), "Purchase", 98.76543m, 0.12m, true, 1000.555m, 10.1235m, 0m, 0m, 10.1235m, 0m, 0.05m },
                new object[] { new DateTime(2022, 4, 1), "Redemption", 120m, 0.5m, false, 0m, 0m, 600.125m, 5.0005m, 5.123m, 1.25m, null });
            // The four name arguments are copied onto every line, as the final assertion checks.
            var lines = new FolioLedgerConvertor().FolioLedgerTransactionOutput(transactions, "Asha", "Ravi", "", "Joint");

            Assert.Equal(new[] { "01/04/2021", "01/04/2022" }, lines.Select(l => l.TransDate));
            // The inward row takes CreditAmount and the outward row takes DebitAmount. At two
            // places, 1000.555 becomes 1000.56 and 600.125 becomes 600.12. Units round at three
            // places: 10.1235 becomes 10.124 and 5.0005 becomes 5.000.
            Assert.Equal(new[] { 1000.56m, 600.12m }, lines.Select(l => l.Amount));
            Assert.Equal(new[] { 10.124m, 5.000m }, lines.Select(l => l.Units));
            Assert.Equal(new[] { true, false }, lines.Select(l => l.IsInward));
            Assert.Equal(98.7654m, lines[0].TradePrice);
            // TDS is read from the Tax column. The null StampDuty in the second row does not stop
            // that row from converting.
            Assert.Equal(1.25m, lines[1].TDS);
            Assert.True(lines.All(l => l.InvestorName == "Asha" && l.SecondApplName == "Ravi" && l.ModeOfHoldDescription == "Joint"));
        }

        [Fact]
        public void SummaryDays_FollowTheUnitsAndNavDateRules()
        {
            DateTime investedSince = new DateTime(2021, 4, 1);
            // The first row has zero units, so Days is 11 April minus 1 April, which is 10. The
            // second row has null units, giving 30 up to 1 May. The last two rows hold units but
            // have either no NAVDate or one before InvestedSince, so both count up to today.
            DataTable folios = Tables.Make("cbunits,TranDate,NAVDate",
                new object[] { 0m, new DateTime(2021, 4, 11), new DateTime(2026, 1, 1) },
                new object[] { null, new DateTime(2021, 5, 1), null },
                new object[] { 5m, new DateTime(2026, 1, 1), null },
                new object[] { 5m, new DateTime(2026, 1, 1), new DateTime(2021, 3, 1) });

            var summaries = new FolioLedgerConvertor().FolioLedgerSummaryOutput(Summary(investedSince), folios);

            // The expected value is rebuilt from DateTime.Today so the test holds on any run date.
            string sinceInvested = (DateTime.Today - investedSince).Days.ToString();
            Assert.Equal(new[] { "10", "30", sinceInvested, sinceInvested }, summaries.Select(s => s.Days));
            FolioSummary notInvested = Assert.Single(new FolioLedgerConvertor().FolioLedgerSummaryOutput(Summary(null),
                Tables.Make("cbunits,TranDate,NAVDate", new object[] { 5m, new DateTime(2026, 1, 1), null })));
            // With no InvestedSince, the default DateTime is printed as "01/01/0001" and Days
            // becomes "N.A".
            Assert.Equal(new[] { "01/01/0001", "N.A" }, new[] { notInvested.InvestedSince, notInvested.Days });
        }

        [Fact]
        public void Transactions_DbNullOptionalCellsKeepDefaults_AndEmptyTablesGiveNull()
        {
            // Every cell is null except the three amounts, and only DebitAmount is non-zero.
            DataTable transactions = Tables.Make(TransactionColumns,
                new object[] { null, null, null, null, null, 0m, 0m, 50m, null, null, null, null });

            FolioTransactionDetails line = Assert.Single(new FolioLedgerConvertor().FolioLedgerTransactionOutput(transactions, "Asha", null, null, null));

            Assert.Null(line.TransDate);
            Assert.Null(line.Description);
            // Null numeric cells leave zeros. The 50 in DebitAmount still comes through as Amount,
            // and the null IsInward reads as false.
            Assert.Equal(new[] { 0m, 0m, 50m, 0m, 0m, 0m }, new[] { line.TradePrice, line.STT, line.Amount, line.Units, line.BalanceUnits, line.TDS });
            Assert.False(line.IsInward);
            // A null transaction table gives null, not an empty list. So does a summary table that
            // has columns but no rows.
            Assert.Null(new FolioLedgerConvertor().FolioLedgerTransactionOutput(null, "Asha", null, null, null));
            Assert.Null(new FolioLedgerConvertor().FolioLedgerSummaryOutput(Tables.Make("InvestedSince"), null));
        }
    }
}
