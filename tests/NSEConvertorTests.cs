using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Tests
{
    public class NSEConvertorTests
    {
        [Fact]
        public void NSEOrderList_MapsRowsAndPullsThePaymentLink()
        {
            DataTable orders = Tables.Make("WMRefNo,CustomerName,SchemeName,SCHEME_CODE,AMCID,Type,PayMode,NSEOrderNo,Amount,status,NSEOrderID,MembID,CreaOn,Units,PaymentURL",
                new object[] { "WM1", "Asha", "Alpha Fund", "ALPHA-G", "2", "P", "NetBanking", "N-1", 5000.0, "Pending", "O-1", 12, new DateTime(2026, 12, 14, 10, 5, 0),
                    0.0, "<a href='https://pay.example/o1?x=1'>Pay now</a>" },
                new object[] { "WM2", "Ravi", "Beta Fund", "BETA-G", "3", "R", "", "N-2", 0.0, "Done", "O-2", 13, new DateTime(2026, 12, 13), 12.5, null });

            var accounts = new NSEConvertor().GetNSEOrderDetailsDataOutput(orders).NSEAccountDeta;

            Assert.Equal(new[] { "WM1", "WM2" }, accounts.Select(a => a.WmRefNo));
            Assert.Equal(new[] { "https://pay.example/o1?x=1", "" }, accounts.Select(a => a.PaymentLink));
            Assert.Equal(new[] { "ALPHA-G", "NetBanking", "N-1", "Pending", "O-1" },
                new[] { accounts[0].Schemecode, accounts[0].PaymentMode, accounts[0].NSEOrderNo, accounts[0].Status, accounts[0].NSEOederID });
            Assert.Equal(new DateTime(2026, 12, 14, 10, 5, 0), accounts[0].Date);
            Assert.Equal(12.5, accounts[1].Units);
            Assert.Empty(new NSEConvertor().GetNSEOrderDetailsDataOutput(Tables.Make("WMRefNo")).NSEAccountDeta);
        }

        [Fact]
        public void NSEPurchaseOrder_TradeAndDetailTablesWithTheBatchCodes()
        {
            List<NSEOrderInfo> orders = new List<NSEOrderInfo>
            {
                new NSEOrderInfo { NSEOrderID = "O-1", NSEIIN = "IIN1", Remark = "first", PayMode = "OL", BankAcco = "111", ChequeDate = new DateTime(2026, 12, 14),
                    OrderSource = 4, AMC = "Alpha AMC", Scheme = "Alpha Fund", Nomi1Name = "Ravi", AMCID = "2", FoliNumb = "F1", SCHEME_CODE = "ALPHA-G",
                    AmountInvested = 5000, FundID = 7, DiviOptionType = "1", REINVEST_TAG = "Z", SIPStartDate = new DateTime(2027, 1, 5),
                    SIPEndDate = new DateTime(2030, 1, 5), TargetProdCode = "" },
                new NSEOrderInfo { NSEOrderID = "O-2", NSEIIN = "IIN1", AMCID = "3", FundID = 8, DiviOptionType = "2", REINVEST_TAG = "Z", Units = 12.5,
                    ChequeDate = new DateTime(2026, 12, 14), SIPStartDate = new DateTime(2027, 1, 5), SIPEndDate = new DateTime(2030, 1, 5) },
                new NSEOrderInfo { NSEOrderID = "O-3", NSEIIN = "IIN1", AMCID = "4", FundID = 9, DiviOptionType = "G", REINVEST_TAG = "Z",
                    ChequeDate = new DateTime(2026, 12, 14), SIPStartDate = new DateTime(2027, 1, 5), SIPEndDate = new DateTime(2030, 1, 5) }
            };

            DataSet set = new NSEConvertor().GetPurchaseOrderSaveInputToParameters(orders, "E123", "ARN-9");

            Assert.Equal(2, set.Tables.Count);
            DataTable trades = set.Tables[0];
            DataTable details = set.Tables[1];
            Assert.Equal(new object[] { "O-1", "O-2", "O-3" }, trades.Rows.Cast<DataRow>().Select(r => r["NSEOrderID"]));
            Assert.All(trades.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { "E123", "ARN-9" }, new[] { r["EUIN"], r["ARN_CODE"] }));
            Assert.Equal(new object[] { 4L, new DateTime(2026, 12, 14), "Ravi", DBNull.Value }, new[] { "OrderSource", "ChequeDate", "Nomi1Name", "Nomi2Name" }
                .Select(c => trades.Rows[0][c]));
            Assert.Equal(new object[] { "Y", "N", "Z" }, details.Rows.Cast<DataRow>().Select(r => r["REINVEST_TAG"]));
            Assert.Equal(new object[] { "2", "F1", "ALPHA-G", 5000.0, 7L, "E123" }, new[] { "AMCID", "FoliNumb", "SCHEME_CODE", "AmountInvested", "FundID", "EUIN" }
                .Select(c => details.Rows[0][c]));
            Assert.Equal(12.5, details.Rows[1]["Units"]);
            Assert.Equal(DataRowState.Unchanged, details.Rows[0].RowState);
        }
    }
}
