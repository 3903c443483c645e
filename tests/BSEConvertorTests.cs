using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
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

        [Fact]
        public void PurchaseAccounts_OfflineKycOverride_AndEmptyOrMissingData()
        {
            DataTable bse = Tables.Wide(AccountColumns,
                new object[] { "IsBSEOffline", "1", "DocStatus", "0", "IsKYC", "false", "Clie2KYC", "false", "Clie3KYC", "false" },
                new object[] { "IsBSEOffline", "2", "DocStatus", "0", "IsKYC", "true", "Clie2KYC", "false", "Clie3KYC", "true" });

            var accounts = new BSEConvertor().GetBSEPurchaseDetailsDataOutput(Tables.Set(bse), Tables.Set(Tables.Wide(NSEColumns)));

            Assert.Equal(new[] { "1", "0" }, accounts.BSEAccountData.Select(a => a.DOCStatus));
            Assert.Equal(new[] { true, true, true, true }, new[] { accounts.BSEAccountData[0].IsKYC, accounts.BSEAccountData[0].KYC1, accounts.BSEAccountData[0].KYC2,
                accounts.BSEAccountData[0].KYC3 });
            Assert.Equal(new[] { true, true, false, true }, new[] { accounts.BSEAccountData[1].IsKYC, accounts.BSEAccountData[1].KYC1, accounts.BSEAccountData[1].KYC2,
                accounts.BSEAccountData[1].KYC3 });
            Assert.Null(accounts.NSEAccountDeta);
            Assert.Null(new BSEConvertor().GetBSEPurchaseDetailsDataOutput(Tables.Set(Tables.Wide(AccountColumns)), Tables.Set(Tables.Wide(NSEColumns))).BSEAccountData);
            Assert.Null(new BSEConvertor().GetBSEPurchaseDetailsDataOutput(null, null));
        }

        [Fact]
        public void PurchaseOrder_RowsPerOrder_AndItsStatus()
        {
            List<BSEOrderInfo> orders = new List<BSEOrderInfo>
            {
                new BSEOrderInfo { FoliNumb = "12345-67", AMCID = "2", FundID = 7, Amount = 5000, Options = 1, SweepFundID = 0, BSEClientID = 88, AMC = "Alpha AMC",
                    Scheme = "Alpha Fund", OrderID = 900, OrderDetaID = 901, IsDelete = 0, Type = "1", SchemeCode = "ALPHA-G", PurchaseType = 1, Units = 0,
                    OrderSource = 4, SwitchTo = "", FullyRedeem = "Full", UniqNo = 55, AccountNumber = "" },
                new BSEOrderInfo { FoliNumb = "777", AMCID = "3", FundID = 8, Amount = 0, Type = "3", SchemeCode = "OWN", Units = 12.5, FullyRedeem = "Partial",
                    AccountNumber = "0011223344" }
            };

            DataTable table = new BSEConvertor().GetPurchaseOrderSaveInputToParameters(orders, "E123", "SWITCH-CODE", 42);

            DataRow first = table.Rows[0];
            Assert.Equal(new object[] { "12345", "2", 7L, 5000.0, 88L, "E123", "ALPHA-G", 1L, 1L, true, "0", 55L, "Full", 42L, "0" },
                new[] { "FolioNo", "AMCID", "FundID", "AmountInvested", "CustRegiID", "EUIN", "SCHEME_CODE", "CreaBy", "ModiBy", "AllRedeem", "Mode", "UniqNo",
                    "FullyRedeem", "LogiDetaID", "BankAccNo" }.Select(c => first[c]));
            DataRow second = table.Rows[1];
            Assert.Equal(new object[] { "777", "SWITCH-CODE", false, "0011223344", 12.5 },
                new[] { "FolioNo", "SCHEME_CODE", "AllRedeem", "BankAccNo", "Units" }.Select(c => second[c]));

            DataTable status = Tables.Make("AmountInvested,Scheme,ClieOrderNo,Remark,BSEOrderNo,Status",
                new object[] { 5000.0, "Alpha Fund", "CO-1", "", "B-1", "Placed" }, new object[] { 1500.75, "Beta Fund", "CO-2", "Low balance", "", "Rejected" });
            BSEOrderOutputInfo output = new BSEConvertor().GetBSEPurchaseDetailStatusOutput(status);

            Assert.Equal(new[] { "CO-1", "CO-2" }, output.BSEPurchasedetailData.Select(o => o.ClientOrderNo));
            Assert.Equal(new[] { 5000.0, 1500.75 }, output.BSEPurchasedetailData.Select(o => o.InvestmentAmount));
            Assert.Equal("Rejected", output.BSEPurchasedetailData[1].BSEStatus);
            Assert.Equal("CO-2", output.BSEOrderID);
            Assert.Null(new BSEConvertor().GetBSEPurchaseDetailStatusOutput(Tables.Make("AmountInvested")).BSEOrderID);
        }

        [Fact]
        public void SIPOrder_RowsPerOrder_AndItsStatus()
        {
            List<BSESIPInfo> sips = new List<BSESIPInfo>
            {
                new BSESIPInfo { XSIPID = "5001", AMCID = "2", ScheName = "Alpha Fund", FoliNo = "12345 - A", FoliVal = "AB12-3", SIPAmou = 2500, Freq = "MONTHLY",
                    StartDate = new DateTime(2027, 1, 5), NoOfInst = 100, BrokerageAmount = 0, GeneFistOrdeTody = "Y", EUIN = "E123", SubBrok = "", MandId = "M1",
                    Remark = "", MembID = 12, BSEClieCode = "C01", BSEAMCCode = "ALPHA", regType = "X", FundID = 1, UniqID = "77" },
                new BSESIPInfo { XSIPID = "5002", AMCID = "3", ScheName = "Beta Fund", FoliNo = "999", FoliVal = "999", StartDate = new DateTime(2027, 2, 10),
                    NoOfInst = 99, GeneFistOrdeTody = "y", MembID = 13, FundID = 2, UniqID = "not used" }
            };

            DataTable table = new BSEConvertor().GetSIPOrderSaveInputToParameters(sips, 42);

            Assert.Equal(new object[] { 5001L, 2L, 12345L, "AB12", "05/Jan/2027", 1200L, true, 77L, 42L },
                new[] { "XSIPID", "AMCID", "FoliNo", "FoliVal", "StartDate", "NoOfInst", "GeneFistOrdeTody", "UniqNo", "LogiDetaID" }.Select(c => table.Rows[0][c]));
            Assert.Equal(new object[] { 999L, 99L, false, 0L }, new[] { "FoliNo", "NoOfInst", "GeneFistOrdeTody", "UniqNo" }.Select(c => table.Rows[1][c]));
            sips[1].FoliNo = "ABC";
            Assert.Throws<ArgumentException>(() => new BSEConvertor().GetSIPOrderSaveInputToParameters(sips, 42));

            DataTable status = Tables.Make("XsipRefID,ScheName,BSERemark,Remark,XSIPID,SIPAmou,Status,BSEXSipOderID",
                new object[] { "R-1", "Alpha Fund", "ORD CONF", "", "5001", 2500.0, "Registered", "X-1" },
                new object[] { "R-2", "Beta Fund", "FAILED", "Mandate", "5002", 1000.0, "Rejected", "" });
            BSESIPOutputInfo output = new BSEConvertor().GetBSESIPDetailStatusOutput(status);

            Assert.Equal(new[] { "R-1", "R-2" }, output.BSESIPData.Select(s => s.XsipRefID));
            Assert.Equal(new[] { "Registered", "Rejected" }, output.BSESIPData.Select(s => s.Stutus));
            Assert.Equal("X-1", output.BSESIPData[0].BSESIPOrderID);
            Assert.Equal("R-2", output.XsipOderID);
        }

        [Fact]
        public void SIPMandates_SwapStatusOneAndTwo()
        {
            DataTable mandates = Tables.Make("ClieMandCode,bankname,BankLogo,BankBran,BankAccType,IFSCCode,MandAmou,MandStat,MandRegiID,EmaiID,BankAccNo",
                new object[] { "MC1", "SBI", "sbi.png", "Pune", "SB", "SBIN0001", "25000", "1", "R1", "a@x.in", "111" },
                new object[] { "MC2", "HDFC", "", "", "", "", "10000", "2", "R2", "", "222" },
                new object[] { "MC3", "ICICI", "", "", "", "", "5000", "3", "R3", "", "333" },
                new object[] { "MC4", "Axis", "", "", "", "", "5000", null, "R4", "", "444" });

            var list = new BSEConvertor().GetBSESIPManadateOutput(mandates).BSESIPMandateList;

            Assert.Equal(new[] { "2", "1", "3", "" }, list.Select(m => m.Status));
            Assert.Equal(new[] { "MC1", "MC1", "R1", "111", "SBIN0001", "25000" },
                new[] { list[0].LookupID, list[0].LookUpDesc, list[0].MobileNo, list[0].AccountNo, list[0].IFSCCODE, list[0].MandateAmt });
        }

        [Fact]
        public void DebugAndSerializationLogs_AreAppendedWhenDebugModeIsTrue()
        {
            string purchaseLog = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error\\ErrorPurchase-" + DateTime.Now.ToString("MMddyy") + ".log"));
            string activeSipEntry = "active-sip-" + Guid.NewGuid();
            string bseEntry = "bse-" + Guid.NewGuid();

            new ActiveSIPConvertor().ErrorLogging(activeSipEntry);
            new BSEConvertor().ErrorLogging(bseEntry);

            string purchaseText = ReadShared(purchaseLog);
            Assert.Contains(activeSipEntry + Environment.NewLine + "---------------------", purchaseText);
            Assert.Contains(bseEntry + Environment.NewLine + "---------------------", purchaseText);

            DateTime now = DateTime.Now;
            string serializationLog = ConfigurationManager.AppSettings["ErrorLogPath"] + "\\SerializationError" + now.Day + now.Month + now.Year + ".txt";
            string serializedEntry = "serialized-" + Guid.NewGuid();

            File.Delete(serializationLog);
            Directory.CreateDirectory(serializationLog);
            try
            {
                Assert.Equal("", new BSEConvertor().SerializeObject1("unwritable log", "SIPCon", "2"));
            }
            finally
            {
                Directory.Delete(serializationLog);
            }

            Assert.Equal("", new BSEConvertor().SerializeObject1(serializedEntry, "SIPCon", "2"));

            string serializationText = ReadShared(serializationLog);
            Assert.Contains("Method Name: SIPCon", serializationText);
            Assert.Contains("Error Message: " + serializedEntry, serializationText);
        }

        static string ReadShared(string path)
        {
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
