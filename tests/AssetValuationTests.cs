using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class AssetValuationTests
    {
        /// <summary>
        /// Column names must match what the converter reads, spelling included, e.g.
        /// TotalSoldCoast.
        /// </summary>
        const string BullionColumns = "BullionID,AccoID,AccoName,Purity,Type,HeldQty,MarketValue,TotalSoldCoast,AbsRet,PurcDate,Vendor,PurcQty,CurrentRate,"
            + "OtherPurcCost,GrouID,GrouCode,TotalPurcCost,PurcCostPerGram";
        /// <summary>
        /// Several deposit columns contain spaces, such as "Investment Type" and "Amount Invested".
        /// </summary>
        const string DepositColumns = "InveID,MembID,FullName,ScheCode,Investment Type,Invested On,CertificateNo,Amount Invested,Interest Rate,Maturity Amount,"
            + "Maturity Date,InveDesc,CompModeText,TermText,GrouID,GrouCode,GrouDesc,JoinHold,DemaAccoNumb";

        [Fact]
        public void Bullion_ParametersAndWorkedOutCosts()
        {
            var parameters = new BullionValuationConvertor().BullionValuationInputToParameters(new BullionValuationInputInfo { MembID = 12, FilterType = 1 });
            Assert.Equal(new[] { "TempCustomers", "FilterType" }, parameters.Select(p => p.Name));
            // MembID goes into the lookup as text, and FilterType is passed unchanged.
            Assert.Equal("12", ((DataView)parameters[0].Value)[0]["LookUpID"]);
            Assert.Equal(1, parameters[1].Value);

            DataTable table = Tables.Make(BullionColumns,
                new object[] { 1, 12, "Asha", "24K", "Coin", 10.0, 75000.0, 0.0, 12.345m, new DateTime(2024, 3, 5), "MMTC", 20.0, 7500.0, 400.0, 3, "G3",
                    100400.0, 5000.0 },
                new object[] { 2, 13, "Ravi", "22K", "Bar", 0.0, 0.0, 9000.0, null, null, "", 0.0, 7500.0, 0.0, 3, "G3", 0.0, 0.0 });

            var rows = new BullionValuationConvertor().BullionValOutput(table);

            // AbsRet rounds to two places, half to even, so 12.345 becomes 12.34. A null gives 0.
            Assert.Equal(new[] { 12.34, 0.0 }, rows.Select(r => r.AbsRet));
            // The purchase date is dd/MM/yyyy text.
            Assert.Equal("05/03/2024", rows[0].PurchaseDate);
            // Costs are scaled by HeldQty / PurcQty: 400 * 10 / 20 = 200, and 100400 * 10 / 20 =
            // 50200.
            Assert.Equal(200.0, rows[0].BalanceOtherCost);
            Assert.Equal(50200.0, rows[0].BalanceTotalCost);
            // MembID comes from the AccoID column.
            Assert.Equal(new[] { 12, 13 }, rows.Select(r => r.MembID));
            Assert.Equal(9000.0, rows[1].TotalSoldCost);
            // With HeldQty and PurcQty both 0, the ratio is 0/0, so the result is NaN, not 0.
            Assert.True(double.IsNaN(rows[1].BalanceOtherCost));
            Assert.Null(new BullionValuationConvertor().BullionValOutput(null));
        }

        [Fact]
        public void FixedTermDeposits_ParametersSetTheInputAndRowsFallBackToCertificate()
        {
            FixedTermInvestmentInputInfo input = new FixedTermInvestmentInputInfo { MembID = 3, IsGroupWise = true };
            var parameters = new FixedTermInvestConvertor().FixedTermInvestInputToParameters(input);

            Assert.Equal(new[] { "callByMail", "TempCustomers", "MatuDateFrom", "isInvester", "FilterType" }, parameters.Select(p => p.Name));
            // Group-wise sends isInvester 2 and FilterType 2. MatuDateFrom is today as
            // dd/MMM/yyyy.
            Assert.Equal(new object[] { true, DateTime.Today.ToString("dd/MMM/yyyy"), 2, 2 }, parameters.Where((p, i) => i != 1).Select(p => p.Value));
            // The converter writes today into the caller's MaturityDate.
            Assert.Equal(DateTime.Today, input.MaturityDate);
            // A default input sends FilterType 1.
            Assert.Equal(1, new FixedTermInvestConvertor().FixedTermInvestInputToParameters(new FixedTermInvestmentInputInfo()).Last().Value);

            DataTable table = Tables.Make(DepositColumns,
                new object[] { 1, 12, "Asha", 5, "FD", new DateTime(2025, 1, 2), "C-1", 100000.456, 7.255, 107500.123, new DateTime(2026, 1, 2), "SBI",
                    "Quarterly", "1 Year", 3, "G3", "Family", "Ravi", "" },
                new object[] { 2, 12, "Asha", 6, "Bond", new DateTime(2025, 2, 3), "C-2", 5000.0, 8.0, 5400.0, new DateTime(2027, 2, 3), "REC",
                    "Yearly", "2 Years", 3, "G3", "Family", "", "IN300" });

            var rows = new FixedTermInvestConvertor().PortfolioValOutput(table);

            // AccountNo is CertificateNo, or DemaAccoNumb when CertificateNo is empty.
            Assert.Equal(new[] { "C-1", "IN300" }, rows.Select(r => r.AccountNo));
            // Amount and InterestRate round to two places, while MaturityAmount is left unrounded.
            Assert.Equal(new[] { 100000.46, 7.26, 107500.123 }, new[] { rows[0].Amount, rows[0].InterestRate, rows[0].MaturityAmount });
            Assert.Equal(new[] { "02/01/2025", "02/01/2026" }, new[] { rows[0].InvestedOn, rows[0].MaturityDate });
            // IssuedBy, CompoundingMode, Term and JoinHolder come from InveDesc, CompModeText,
            // TermText and JoinHold.
            Assert.Equal(new[] { "FD", "SBI", "Quarterly", "1 Year", "Ravi" },
                new[] { rows[0].InvestmentType, rows[0].IssuedBy, rows[0].CompoundingMode, rows[0].Term, rows[0].JoinHolder });
            Assert.Null(new FixedTermInvestConvertor().PortfolioValOutput(null));
        }

        [Fact]
        public void PMS_LookUpIsTheMemberOrElseTheGroup_AndRows()
        {
            var parameters = new PMSValConvertor().PMSValuationInputToParameters(new PMSInputInfo { MembID = 0, GrouID = 3 });
            Assert.Equal(new[] { "TempCustomers", "MembID", "GrouID", "transactionUptoDate" }, parameters.Select(p => p.Name));
            // MembID 0 makes the lookup fall back to GrouID. Both IDs are also sent as they are.
            Assert.Equal(new object[] { 0, 3, DateTime.Today.ToString("dd/MMM/yyyy") }, parameters.Skip(1).Select(p => p.Value));
            Assert.Equal("3", ((DataView)parameters[0].Value)[0]["LookUpID"]);
            var memberParameters = new PMSValConvertor().PMSValuationInputToParameters(new PMSInputInfo { MembID = 12, GrouID = 3 });
            // A non-zero MembID takes the lookup instead of GrouID.
            Assert.Equal("12", ((DataView)memberParameters[0].Value)[0]["LookUpID"]);

            DataTable table = Tables.Make("AssetName,MembID,Units,AVGCost,CurrentPrice,MarketValue,AbsReturn,XIRR,ShorName,GrouID,CostPrice,SellingPrice",
                new object[] { "PMS Alpha", 12, 100.0, 50.0, 60.0, 6000.0, 20.005m, 9.5, "Asha", 3, 5000.0, 0.0 },
                new object[] { "PMS Beta", 13, 10.0, 5.0, 4.0, 40.0, -20m, -3.0, "Ravi", 3, 50.0, 0.0 },
                new object[] { "PMS Gamma", 14, 0.0, 0.0, 0.0, 0.0, null, 0.0, "Mira", 3, 0.0, 0.0 });
            var rows = new PMSValConvertor().PMSValOutput(table);

            // For AbsReturn, 20.005 comes out as 20.0, a negative value stays, and a null gives 0.
            Assert.Equal(new[] { 20.0, -20.0, 0.0 }, rows.Select(r => r.AbsReturn));
            Assert.Equal(new[] { "PMS Alpha", "PMS Beta", "PMS Gamma" }, rows.Select(r => r.AssetName));
            // The int GrouID becomes text, and XIRR fills XIIR.
            Assert.Equal("3", rows[0].GrouID);
            Assert.Equal(9.5, rows[0].XIIR);
            Assert.Null(new PMSValConvertor().PMSValOutput(null));
        }

        [Fact]
        public void PPF_DatesAsParameters_AndSumsPerAccount()
        {
            PPFTransactionInputInfo input = new PPFTransactionInputInfo { MembID = 12, IsGroupWise = false, StartDate = new DateTime(2026, 4, 1), EndDate = new DateTime(2027, 3, 31) };
            var parameters = new PPFTransactionConvertor().PPFTransactionInputToParameters(input);
            Assert.Equal(new[] { "tempCustomer", "fromDate", "toDate", "IsGroupWise" }, parameters.Select(p => p.Name));
            // Dates go as dd/MMM/yyyy text, and IsGroupWise stays a bool.
            Assert.Equal(new object[] { "01/Apr/2026", "31/Mar/2027", false }, parameters.Skip(1).Select(p => p.Value));

            DataTable table = Tables.Make("PPFID,AccoID,ShorName,AccoNumb,AccoOpenDate,MatuDate,InveDesc,Nominee,PPFTranID,TranDate,Balance,GrouID,GrouCode,"
                + "Description,Debit,Credit,InteEarned,Amount,InvestmentFinancialYear",
                new object[] { 1, 12, "Asha", "P-1", new DateTime(2015, 4, 1), new DateTime(2030, 4, 1), "SBI", "Ravi", 10, new DateTime(2026, 4, 5),
                    50000.0, 3, "G3", "Deposit", 0.0, 50000.0, 0.0, 50000.0, 50000.0 },
                new object[] { 1, 12, "Asha", "P-1", new DateTime(2015, 4, 1), new DateTime(2030, 4, 1), "SBI", "Ravi", 11, new DateTime(2027, 3, 31),
                    53550.0, 3, "G3", "Interest", 0.0, 3550.0, 3550.0, 3550.0, 0.0 },
                new object[] { 2, 13, "Ravi", "P-2", new DateTime(2020, 4, 1), new DateTime(2035, 4, 1), "Post Office", "", 12, new DateTime(2026, 5, 1),
                    900.0, 3, "G3", "Withdrawal", 100.0, 0.0, 0.0, 100.0, 0.0 });

            var rows = new PPFTransactionConvertor().PPFTransactionOutput(table);

            // Sums are per account and repeated on each of its rows: 50000 + 3550 = 53550 for the
            // first account.
            Assert.Equal(new[] { 53550.0, 53550.0, 0.0 }, rows.Select(r => r.Credit));
            Assert.Equal(new[] { 0.0, 0.0, 100.0 }, rows.Select(r => r.Debit));
            // InterestEarned (0 + 3550) and InvestmentFinancialYear (50000 + 0) follow the same
            // rule.
            Assert.Equal(new[] { 3550.0, 3550.0, 0.0 }, rows.Select(r => r.InterestEarned));
            Assert.Equal(new[] { 50000.0, 50000.0, 0.0 }, rows.Select(r => r.InvestmentFinancialYear));
            // Dates are dd/MM/yyyy text, and PostOfficeBank comes from InveDesc.
            Assert.Equal(new[] { "01/04/2015", "01/04/2030", "05/04/2026" }, new[] { rows[0].AccoOpenDate, rows[0].MaturityDate, rows[0].TranDate });
            Assert.Equal("Post Office", rows[2].PostOfficeBank);
            Assert.Null(new PPFTransactionConvertor().PPFTransactionOutput(null));
        }

        [Fact]
        public void StockLedger_DatesRunFromTodayToAYearAhead_AndRowsRoundMoneyToCents()
        {
            StockLedgerValInputInfo input = new StockLedgerValInputInfo { MembID = 12, IsGroupWise = true, StartDate = new DateTime(2020, 1, 1) };
            var parameters = new StockLedgerValConvertor().PortfolioValInputToParameters(input);

            Assert.Equal(new[] { "callByMail", "tempCustomer", "priceUptoDate", "transactionUptoDate" }, parameters.Select(p => p.Name));
            // priceUptoDate is today and transactionUptoDate is a year after today.
            Assert.Equal(new object[] { true, DateTime.Today, DateTime.Today.AddYears(1) }, parameters.Where((p, i) => i != 1).Select(p => p.Value));
            // The input's StartDate is overwritten with today.
            Assert.Equal(DateTime.Today, input.StartDate);

            DataTable table = Tables.Make("MembID,ShorName,ScriID,ScriShorName,TranDate,TranTypeDesc,Price,ExchID,SoldAmount,BoughtAmount,NettAmount,GrouID,GrouCode,"
                + "TranID,Qty,Amount,STT,Brokerage,ShorRema",
                new object[] { 12, "Asha", 500, "INFY", new DateTime(2026, 1, 5), "Buy", 1500.456, 1, 0.0, 15004.564, 15004.564, 3, "G3", 90, 10, 15004.564,
                    15.004, 30.009, "Bonus due" },
                new object[] { 12, "Asha", 501, "TCS", new DateTime(2026, 2, 5), "Sell", 3000.0, 2, 6000.0, 0.0, 6000.0, 3, "G3", 91, 2, 6000.0, 6.0, 12.0, null });

            var rows = new StockLedgerValConvertor().PortfolioValOutput(table);

            // Money rounds to two places: 15004.564 to 15004.56, 30.009 to 30.01, and 15.004 to
            // 15.0.
            Assert.Equal(new[] { 1500.46, 15004.56, 15004.56, 15004.56, 15.0, 30.01 },
                new[] { rows[0].Price, rows[0].BoughtAmount, rows[0].NettAmount, rows[0].Amount, rows[0].STT, rows[0].Brokerage });
            // TranDate becomes dd/MM/yyyy text in InvestedDate.
            Assert.Equal(new[] { "05/01/2026", "05/02/2026" }, rows.Select(r => r.InvestedDate));
            Assert.Equal(new[] { 10, 2 }, rows.Select(r => r.Qty));
            // A null ShorRema gives empty text.
            Assert.Equal(new[] { "Bonus due", "" }, rows.Select(r => r.ShorRemark));
            Assert.Null(new StockLedgerValConvertor().PortfolioValOutput(null));
        }

        [Fact]
        public void StockPortfolio_DatesAreToday_AndRowsRoundMarketValueToWholeUnits()
        {
            StockPortfolioValInputInfo input = new StockPortfolioValInputInfo { MembID = 12, IsGroupWise = false };
            var parameters = new StockPortfolioValConvertor().PortfolioValInputToParameters(input);

            // Both dates are today even though none were set, and IsGroupWise false is sent first.
            Assert.Equal(new object[] { false, DateTime.Today, DateTime.Today }, parameters.Where((p, i) => i != 1).Select(p => p.Value));
            // The lookup table is the second parameter here, not the first.
            Assert.Equal("12", ((DataView)parameters[1].Value)[0]["LookUpID"]);

            DataTable table = Tables.Make("MembID,ShorName,ScriID,ScriShorName,InvestedSince,BoughtQty,BonusQty,SoldQty,AvgCost,Xirr,ClosBalaQty,MarkValue,"
                + "BoughtAmount,SoldAmount,AbsRet,PortfolioWt,PriceAsOn,TranID",
                new object[] { 12, "Asha", 500, "INFY", new DateTime(2020, 1, 5), 10, 5, 3, 1000.456, 12.345, 12, 18000.5, 10004.564, 4500.0, 79.916, 60.004,
                    1500.041, 90 },
                new object[] { 12, "Asha", 501, "TCS", null, 2, 0, 0, 3000.0, 1.0, 2, 7000.0, 6000.0, 0.0, 16.67, 39.99, 3500.0, 91 });

            var rows = new StockPortfolioValConvertor().PortfolioValOutput(table);

            // MarketValue rounds to a whole number, half to even (18000.5 to 18000), while the
            // others round to two places.
            Assert.Equal(new[] { 1000.46, 18000.0, 10004.56, 79.92, 60.0, 1500.04 },
                new[] { rows[0].AverageCost, rows[0].MarketValue, rows[0].BoughtAmount, rows[0].AbsRet, rows[0].PortfolioWt, rows[0].MarketPrice });
            Assert.Equal(new DateTime(2020, 1, 5), rows[0].InvestedDate);
            // A null InvestedSince gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, rows[1].InvestedDate);
            Assert.Equal(new[] { 10, 5, 3, 12 }, new[] { rows[0].BoughtQty, rows[0].BonusQty, rows[0].SoldQty, rows[0].ClosingBalQty });
            // BrokerName comes back as empty text.
            Assert.Equal("", rows[0].BrokerName);
            Assert.Null(new StockPortfolioValConvertor().PortfolioValOutput(null));
        }

        [Fact]
        public void InsuranceCover_ParametersAndEachMembersSumsAndPremiums()
        {
            var parameters = new InsuranceCoverConvertor().InsuranceCoverInputToParameters(new InsuranceCoverInputInfo { IsGroupWise = true, MembID = 12, GroupID = 3 }, "WMGold");
            Assert.Equal(new[] { "IsGroupWise", "MembID", "GroupID", "DBName", "IsMobileApp", "IsInsuranceCover" }, parameters.Select(p => p.Name));
            // DBName is the second argument. IsMobileApp and IsInsuranceCover are sent as the text
            // "1".
            Assert.Equal(new object[] { true, 12, 3, "WMGold", "1", "1" }, parameters.Select(p => p.Value));

            DataTable table = Tables.Make("ShorName,HSumInsu,HPremium,LSumAssu,LPremiu,OISumInsu,OIPremium",
                new object[] { "Asha", 500000.0, 12000.0, 10000000.0, 15000.0, 0.0, 0.0 },
                new object[] { "Ravi", null, null, 2500000.0, 9000.0, 100000.0, 1200.0 });
            var covers = new InsuranceCoverConvertor().InsuranceCoverOutput(table);

            Assert.Equal(new[] { "Asha", "Ravi" }, covers.Select(c => c.MembName));
            // Null sums and premiums become 0, and the OI columns feed the Other members.
            Assert.Equal(new[] { 0.0, 0.0, 2500000.0, 9000.0, 100000.0, 1200.0 },
                new[] { covers[1].HealthInsuSum, covers[1].HealthInsuPrem, covers[1].LifeInsuSum, covers[1].LifeInsuPrem, covers[1].OtherInsuSum, covers[1].OtherInsuPrem });
            // A null table gives null.
            Assert.Null(new InsuranceCoverConvertor().InsuranceCoverOutput(null));
        }
    }
}
