using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class LookUpConvertorTests
    {
        static List<LookUpItemInfo> Output(DataTable table, LookUpType type, string maskFolio = "0")
        {
            return new LookUpConvertor().LookUpOutput(table, (int)type, maskFolio);
        }

        [Fact]
        public void LookUps_FiltersBecomeParametersInOrder_AndRowsBecomeItems()
        {
            LookUpInputInfo input = new LookUpInputInfo { Filters = new List<LookUpFilterInfo>
            {
                new LookUpFilterInfo { ParamName = "GrouID", ParamValue = "3" },
                new LookUpFilterInfo { ParamName = "MembID", ParamValue = "12" }
            } };

            var dbParameters = new LookUpConvertor().LookUpInputToParameters(input);
            var nlParameters = new LookUpConvertor().LookUpInputToParametersNL(input);

            Assert.Equal(new[] { "GrouID", "MembID" }, dbParameters.Select(p => p.Name));
            Assert.Equal(new object[] { "3", "12" }, dbParameters.Select(p => p.Value));
            Assert.Equal(new[] { "GrouID", "MembID" }, nlParameters.Select(p => p.Name));
            Assert.Equal(new object[] { "3", "12" }, nlParameters.Select(p => p.Value));

            var items = Output(Tables.Make("FundID,FundShorName", new object[] { 7, "Alpha NFO" }, new object[] { 8, "Beta NFO" }), LookUpType.NFOFundList);
            Assert.Equal(new[] { "7", "8" }, items.Select(i => i.LookUpID));
            Assert.Equal(new[] { "Alpha NFO", "Beta NFO" }, items.Select(i => i.LookUpDescription));
        }

        [Fact]
        public void NoFilters_GiveNullParameters_NoRowsGiveNull_AndAnUnknownTypeGivesAnEmptyList()
        {
            Assert.Null(new LookUpConvertor().LookUpInputToParameters(new LookUpInputInfo()));
            Assert.Null(new LookUpConvertor().LookUpInputToParametersNL(new LookUpInputInfo { Filters = new List<LookUpFilterInfo>() }));
            Assert.Null(Output(null, LookUpType.Member));
            Assert.Null(Output(Tables.Make("LookUpID"), LookUpType.Member));
            Assert.Empty(new LookUpConvertor().LookUpOutput(Tables.Make("LookUpID", new object[] { "1" }), 999, "0"));
        }

        [Theory]
        [InlineData(LookUpType.FinYear, "StartDate", "FinancialYear", "01/04/2026", "2026-27", "FY 26-27")]
        [InlineData(LookUpType.StaticLookUp, "LookUpID", "LookUpDescription", "S", "Switch", "Switch")]
        [InlineData(LookUpType.NLFundList, "FundID", "FundShorName", "7", "Alpha", "Alpha")]
        [InlineData(LookUpType.ThirdPartyAdmin, "LookUpID", "LookUpDescription", "4", "MediAssist", "MediAssist")]
        [InlineData(LookUpType.NLTPAType, "LookUpID", "LookUpDescription", "1", "Cashless", "Cashless")]
        [InlineData(LookUpType.NLTPALogin, "TPAID", "TPAName", "4", "MediAssist", "MediAssist")]
        [InlineData(LookUpType.NLTPASurveyEmaiId, "TPAID", "EmailID", "4", "tpa@x.in", "tpa@x.in")]
        [InlineData(LookUpType.NLStafflist, "MembID", "FullName", "2", "Meena Rao", "Meena Rao")]
        [InlineData(LookUpType.NLCPFund, "ProdCode", "FundShorName", "P7", "Alpha", "Alpha")]
        [InlineData(LookUpType.NLCPOfferList, "LookUpID", "LookUpDescription", "9", "Offer", "Offer")]
        public void PairLookUps_ReadTheirOwnColumns(LookUpType type, string idColumn, string descriptionColumn, string id, string text, string description)
        {
            LookUpItemInfo item = Assert.Single(Output(Tables.Make(idColumn + "," + descriptionColumn, new object[] { id, text }), type));

            Assert.Equal(id, item.LookUpID);
            Assert.Equal(description, item.LookUpDescription);
        }

        [Fact]
        public void SingleColumnLookUps_UseTheValueAsIdAndDescription_AndCPDetailsFillsTheFolio()
        {
            LookUpItemInfo days = Assert.Single(Output(Tables.Make("SIPDAYS", new object[] { "5" }), LookUpType.NLMandateType));
            Assert.Equal(new[] { "5", "5" }, new[] { days.LookUpID, days.LookUpDescription });
            LookUpItemInfo year = Assert.Single(Output(Tables.Make("Year", new object[] { 2027 }), LookUpType.NLMandateYear));
            Assert.Equal(new[] { "2027", "2027" }, new[] { year.LookUpID, year.LookUpDescription });

            LookUpItemInfo detail = Assert.Single(Output(Tables.Make("LookUpID,LookUpDescription,CustFoliNumb", new object[] { "1", "Plan", "CF-9" }), LookUpType.NLCPDetails));
            Assert.Equal("CF-9", detail.LookUpAccFolio);
        }

        [Fact]
        public void CompositeIds_JoinTheirPartsWithTilde()
        {
            DataTable folios = Tables.Make("FolioID,FundID,AMC,Fund,FolioNumber", new object[] { 40, 7, "Alpha", "Equity", "123456789" });
            Assert.Equal("40~7", Output(folios, LookUpType.LookFolioDetails)[0].LookUpID);

            DataTable policies = Tables.Make("PoliKey,ProdID,PoliNumb", new object[] { 90, 5, "H-90" });
            Assert.Equal(new[] { "90~5", "90~5" }, new[] { LookUpType.NLPolicy, LookUpType.NLGeneratePayment }.Select(t => Output(policies, t)[0].LookUpID));

            Assert.Equal("12~500", Output(Tables.Make("MembId,ScriID,ScriFullName", new object[] { 12, 500, "Infosys" }), LookUpType.NLSurrender)[0].LookUpID);
            Assert.Equal("90~1~H", Output(Tables.Make("PoliID,NLPoliType,ProdType,PolicyData", new object[] { 90, "1", "H", "H-90" }), LookUpType.NLPolicyDetails)[0].LookUpID);
            LookUpItemInfo underwriting = Output(Tables.Make("PoliNum,PoliID,InsuShorName,PolicyNumber", new object[] { "H-90", 90, "ICICI", "H-90" }),
                LookUpType.NLUnderwritingPolicyList)[0];
            Assert.Equal(new[] { "H-90~90~ICICI", "H-90" }, new[] { underwriting.LookUpID, underwriting.LookUpDescription });
            LookUpItemInfo surveyor = Output(Tables.Make("TPID,TPAName,EmailID,SurvName", new object[] { 4, "MediAssist", "s@x.in", "K. Nair" }), LookUpType.NLUnderwritingList)[0];
            Assert.Equal(new[] { "4~MediAssist~s@x.in", "K. Nair" }, new[] { surveyor.LookUpID, surveyor.LookUpDescription });
        }

        [Fact]
        public void FolioDetails_MaskOnlyWithOne_ShortFoliosStayWhole()
        {
            DataTable folios = Tables.Make("FolioID,FundID,AMC,Fund,FolioNumber",
                new object[] { 40, 7, "Alpha", "Equity", "1234567890" }, new object[] { 41, 8, "Beta", "Debt", "1234" });

            Assert.Equal(new[] { "Alpha-Equity [****7890]", "Beta-Debt [1234]" }, Output(folios, LookUpType.LookFolioDetails, "1").Select(i => i.LookUpDescription));
            Assert.Equal("Alpha-Equity [1234567890]", Output(folios, LookUpType.LookFolioDetails, null)[0].LookUpDescription);
        }

        [Fact]
        public void StatusLookUps_RewriteOnlyAnExactLAndT()
        {
            DataTable table = Tables.Make("LookUpID,LookUpDescription", new object[] { "1", "L & T" }, new object[] { "2", "M & M" });
            LookUpType[] types = { LookUpType.TransactionStatus, LookUpType.NLCommitment, LookUpType.NLlapseStatus, LookUpType.NLNomineeRelationShip,
                LookUpType.VMRAIDADocument, LookUpType.StopLoss, LookUpType.SubAutoSwitch };

            Assert.All(types, t => Assert.Equal(new[] { "L and T", "M & M" }, Output(table, t).Select(i => i.LookUpDescription)));
        }

        [Fact]
        public void Members_TheHeadMemberGoesFirst()
        {
            DataTable members = Tables.Make("LookUpID,LookUpDescription,HeadMembID",
                new object[] { 12, "Asha", 13 }, new object[] { 13, "Ravi", 13 }, new object[] { 14, "Mira", 13 });

            Assert.Equal(new[] { "Ravi", "Asha", "Mira" }, Output(members, LookUpType.Member).Select(i => i.LookUpDescription));
        }

        [Fact]
        public void FundClasses_StartWithABlankZeroEntry()
        {
            var items = Output(Tables.Make("FundClasID,FundClasShorName", new object[] { 5, "Large Cap" }), LookUpType.NFOFundClassList);

            Assert.Equal(new[] { "0", "5" }, items.Select(i => i.LookUpID));
            Assert.Equal(new[] { "", "Large Cap" }, items.Select(i => i.LookUpDescription));
        }

        [Fact]
        public void SurrenderPaymentOptions_DropPartialWithdrawalAndSurrender()
        {
            DataTable options = Tables.Make("LookUpID,LookupDescription",
                new object[] { "D", "Partial Withdrawal" }, new object[] { "C", "Cheque" }, new object[] { "F", "Full" }, new object[] { "W", "Partial Surrender" },
                new object[] { "N", "NEFT" });

            var items = Output(options, LookUpType.NLsurrepayopt);

            Assert.Equal(new[] { "C", "N" }, items.Select(i => i.LookUpID));
            Assert.Equal(new[] { "Cheque", "NEFT" }, items.Select(i => i.LookUpDescription));
        }

        [Fact]
        public void MandateUMR_JoinsWithSlashes_AndAnEmptyCellLeavesAnEmptyPart()
        {
            DataTable mandates = Tables.Make("UMRNNo,MandAmou,BankName", new object[] { "UMRN1", "25000", "SBI" }, new object[] { "UMRN2", null, "HDFC" });

            var items = Output(mandates, LookUpType.NLMandateUMR);

            Assert.Equal(new[] { "UMRN1/25000/SBI", "UMRN2//HDFC" }, items.Select(i => i.LookUpID));
            Assert.Equal(new[] { "UMRN1", "UMRN2" }, items.Select(i => i.LookUpDescription));
        }
    }
}
