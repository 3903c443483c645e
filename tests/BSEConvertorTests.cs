using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class BSEConvertorTests
    {
        const string AccountColumns = "RegiID,HoldingPattern,Applicant1,Applicant2,Applicant3,Nominee,Membid,IsKYC,IsRegiToBSE,Email,AccountNo,UserName,MembLogiID,PASSWORD,"
            + "AccNo,AccNo2,AccNo3,AccNo4,AccNo5,BankBranch,BankName,BankName2,BankName3,BankName4,BankName5,BankCity,MCIRNO,"
            + "NEFTCode,NEFTCode2,NEFTCode3,NEFTCode4,NEFTCode5,Pattern,CliePAN,Gender,mobil,Acctype,Salutation,Memb2Holder,Memb3Holder,"
            + "Clie2KYC,Clie3KYC,BankLogo,BankLogo2,BankLogo3,BankLogo4,BankLogo5,PAN2,PAN3,IsBSEOffline,DocStatus,DistID,LogiDetaID,ARN";
        const string NSEColumns = "NSEIIN,HoldID,Clieapplname1,PAN,Clieapplname2,Clieapplname3,NSECustRegiID,NSEStaus,MembID,SecondMembID,ThirdMembID,"
            + "HoldPattID,BankName,BankDetail,MICRNumb,IFSCCode,AccoTypeID,AccoNo,RegiStat,DOCStaus,HoldingPattern,Salutation,EmailID,BusiMobi";

        [Fact]
        public void BSEOrderList_MapsEachRowInOrder()
        {
            DataTable orders = Tables.Make("OrderID,OrderDate,Customer,SCHEME_NAME,Type,BSEOrderNo,InvestmentAmount,Status,Email,AccountNo,Units,FoliNumb,Remark",
                new object[] { 9001L, new DateTime(2026, 12, 1), "Asha", "Alpha Fund", "P", "B1", 5000.0, "Done", "a@x.in", "C01", 10.5, "F1", "ok" },
                new object[] { 9002L, new DateTime(2026, 12, 2), "Ravi", "Beta Fund", "R", "B2", 0.0, "Sent", "r@x.in", "C02", 4.25, "F2", "" });

            List<BSEAccountInfo> data = new BSEConvertor().GetBSEOrderDetailsDataOutput(orders).BSEAccountData;

            Assert.Equal(new long[] { 9001, 9002 }, data.Select(d => d.OrderID));
            Assert.Equal("Ravi", data[1].CustomerName);
            Assert.Equal("Beta Fund", data[1].SchemeName);
            Assert.Equal("C02", data[1].BSEClientCode);
            Assert.Equal("Sent", data[1].BSEStatus);
            Assert.Equal(4.25, data[1].Units);
            Assert.Equal("F2", data[1].FolioNumb);
            Assert.Equal(new DateTime(2026, 12, 2), data[1].OrderDate);
        }

        [Fact]
        public void PurchaseAccounts_ParametersAndEveryNumberedColumnOfBothExchanges()
        {
            var parameters = new BSEConvertor().GetPurchaseOrderInputToParameters(new BSEAccountInputInfo { MembID = 12, GrouID = 3 });
            Assert.Equal(new[] { "MembID", "GroupID", "CustRegiId", "CallFrom" }, parameters.Select(p => p.Name));
            Assert.Equal(new object[] { 12, 3, 0, "Agent" }, parameters.Select(p => p.Value));

            DataTable bse = Tables.Wide(AccountColumns,
                new object[] { "RegiID", "7", "Membid", "12", "IsKYC", "true", "Clie2KYC", "false", "IsBSEOffline", "0", "DocStatus", "0",
                    "AccNo", "A1", "AccNo5", "A5", "BankName3", "N3", "NEFTCode4", "IFSC4",
                    "BankLogo", "a.png", "BankLogo2", "b.png", "BankLogo3", "c.png", "BankLogo4", "d.png", "BankLogo5", "e.png" });
            DataTable nse = Tables.Wide(NSEColumns,
                new object[] { "NSEIIN", "IIN1", "MembID", "12", "MICRNumb", "400002", "AccoNo", "111" },
                new object[] { "NSEIIN", "IIN2", "MembID", "13" });

            BSEAccountOutputInfo output = new BSEConvertor().GetBSEPurchaseDetailsDataOutput(Tables.Set(bse), Tables.Set(nse));

            BSEAccountInfo account = Assert.Single(output.BSEAccountData);
            Assert.Equal(new[] { "a.png", "b.png", "c.png", "d.png", "e.png" },
                new[] { account.BankLogo, account.BankLogo2, account.BankLogo3, account.BankLogo4, account.BankLogo5 });
            Assert.Equal(new[] { "A1", "A5", "N3", "IFSC4" }, new[] { account.BankAccountNo, account.BankAccountNo5, account.BankName3, account.NEFTCode4 });
            Assert.Equal(7, account.RegiID);
            Assert.Equal(12, account.MembID);
            Assert.Equal(new[] { "IIN1", "IIN2" }, output.NSEAccountDeta.Select(n => n.NSEIIN));
            Assert.Equal(400002, output.NSEAccountDeta[0].MICRNumb);
            Assert.Equal("111", output.NSEAccountDeta[0].AccoNo);
        }
    }
}
