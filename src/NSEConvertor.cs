/*
 * Maps NSE mutual-fund order data both ways. GetNSEOrderDetailsDataOutput turns a table of stored
 * orders into NSEAccountInfo objects and pulls the payment link out of an HTML fragment.
 * GetPurchaseOrderSaveInputToParameters does the reverse: it fills two typed tables, built by the
 * private schema methods, with one order row and one order-detail row per input item, and returns
 * them in a DataSet for saving. The class keeps no state between calls.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    /// <summary>
    /// Stateless mapper; the two private schema methods are used only by
    /// GetPurchaseOrderSaveInputToParameters.
    /// </summary>
    public class NSEConvertor
    {
        /// <summary>
        /// Always returns an object whose NSEAccountDeta list holds one entry per row; an empty
        /// table gives an empty list, not null. A null table throws when Rows is read, and the
        /// exception is rethrown.
        /// </summary>
        public NSEAccountOutputInfo GetNSEOrderDetailsDataOutput(DataTable NSEOrdersData)
        {
            NSEAccountOutputInfo Accounts = null;
            NSEAccountInfo Account = null;
            List<NSEAccountInfo> lstAccounts = null;
            ValueConvertor ConverterObj = null;
            try
            {
                Accounts = new NSEAccountOutputInfo();
                // This first list is replaced by lstAccounts at the end, so the result is the same
                // whether or not the loop runs.
                Accounts.NSEAccountDeta = new List<NSEAccountInfo>();
                lstAccounts = new List<NSEAccountInfo>();
                ConverterObj = new ValueConvertor();

                foreach (DataRow dRow in NSEOrdersData.Rows)
                {
                    Account = new NSEAccountInfo();

                    Account.WmRefNo = ConverterObj.GetStringValue(dRow["WMRefNo"]);
                    Account.CustomerName = ConverterObj.GetStringValue(dRow["CustomerName"]);
                    Account.SchemeName = ConverterObj.GetStringValue(dRow["SchemeName"]);
                    Account.Schemecode = ConverterObj.GetStringValue(dRow["SCHEME_CODE"]);
                    Account.AMCID = ConverterObj.GetStringValue(dRow["AMCID"]);
                    Account.Type = ConverterObj.GetStringValue(dRow["Type"]);
                    Account.PaymentMode = ConverterObj.GetStringValue(dRow["PayMode"]);
                    Account.NSEOrderNo = ConverterObj.GetStringValue(dRow["NSEOrderNo"]);
                    Account.Amount = ConverterObj.GetDoubleValue(dRow["Amount"]);
                    Account.Status = ConverterObj.GetStringValue(dRow["status"]);
                    Account.NSEOederID = ConverterObj.GetStringValue(dRow["NSEOrderID"]);
                    Account.MembID = ConverterObj.GetInt32Value(dRow["MembID"]);
                    // The order date is taken from the record's creation column "CreaOn".
                    Account.Date = ConverterObj.GetDateTimeValue(dRow["CreaOn"]);
                    Account.Units = ConverterObj.GetDoubleValue(dRow["Units"]);

                    // PaymentURL holds an HTML fragment, not a bare link; only the href value is
                    // kept.
                    string PaymentURL = ConverterObj.GetStringValue(dRow["PaymentURL"]);

                    // The greedy (.*) runs to the last single quote on the line. "<a
                    // href='abc'>Pay</a>" yields "abc", but a later quoted attribute would be
                    // swallowed into the group. Since . does not match a newline, the match stops
                    // at the end of the line.
                    string pattern = @"href='(.*)'";

                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(PaymentURL, pattern);
                    // A fragment without href='...' gives an empty link rather than null.
                    if (match.Success)
                    {
                        Account.PaymentLink = match.Groups[1].Value;
                    }
                    else
                        Account.PaymentLink = "";

                    lstAccounts.Add(Account);
                }
                Accounts.NSEAccountDeta = lstAccounts;
            }
            catch
            {
                throw;
            }
            return Accounts;
        }


        /// <summary>
        /// Schema for the order header table; its column names and types must match what the save
        /// step reads. ChequeDate is typed DateTime and OrderSource long, so values assigned to
        /// them must convert to those types or the assignment throws.
        /// </summary>
        private DataTable CreateOrderTable()
        {
            DataTable table = null;

            table = new DataTable();
            table.Columns.Add("NSEOrderID", typeof(string));
            table.Columns.Add("NSEIIN", typeof(string));
            table.Columns.Add("EUIN", typeof(string));
            table.Columns.Add("Remark", typeof(string));
            table.Columns.Add("ARN_CODE", typeof(string));
            table.Columns.Add("SALES_CHAN_CODE", typeof(string));
            table.Columns.Add("PayMode", typeof(string));
            table.Columns.Add("BankAcco", typeof(string));
            table.Columns.Add("ChequeNo", typeof(string));
            table.Columns.Add("ChequeDate", typeof(DateTime));
            table.Columns.Add("BankBranch", typeof(string));
            table.Columns.Add("UMRN", typeof(string));
            table.Columns.Add("OrderSource", typeof(long));
            table.Columns.Add("Subbroker_ARN_Code", typeof(string));
            table.Columns.Add("RTGSCode", typeof(string));
            table.Columns.Add("BankName", typeof(string));
            table.Columns.Add("AMC", typeof(string));
            table.Columns.Add("Scheme", typeof(string));
            table.Columns.Add("PRODUCT_CODE", typeof(string));
            table.Columns.Add("Nomi1Name", typeof(string));
            table.Columns.Add("Nomi1DOB", typeof(string));
            table.Columns.Add("Nomi1Addr", typeof(string));
            table.Columns.Add("Nomi1City", typeof(string));
            table.Columns.Add("Nomi1Stat", typeof(string));
            table.Columns.Add("Nomi1PIN", typeof(string));
            table.Columns.Add("Nomi1RelaCode", typeof(string));
            table.Columns.Add("Nomi1Gard", typeof(string));
            table.Columns.Add("Nomi2Name", typeof(string));
            table.Columns.Add("Nomi2DOB", typeof(string));
            table.Columns.Add("Nomi2Addr", typeof(string));
            table.Columns.Add("Nomi2Gard", typeof(string));
            table.Columns.Add("Nomi3Name", typeof(string));
            table.Columns.Add("Nomi3DOB", typeof(string));
            table.Columns.Add("Nomi3RelaCode", typeof(string));
            table.Columns.Add("Nomi3Gard", typeof(string));
            table.Columns.Add("IFSCCode", typeof(string));

            return table;
        }
        /// <summary>
        /// Schema for the order-detail table. AmountInvested, SIPAmount and Units are double,
        /// FundID is long, and the SIP dates are DateTime; all other columns are strings.
        /// </summary>
        private DataTable CreateOrderDetailTable()
        {
            DataTable table = null;

            table = new DataTable();
            table.Columns.Add("AMCID", typeof(string));
            table.Columns.Add("FoliNumb", typeof(string));
            table.Columns.Add("SCHEME_CODE", typeof(string));
            table.Columns.Add("AmountInvested", typeof(double));
            table.Columns.Add("FundID", typeof(long));
            table.Columns.Add("DiviOptionType", typeof(string));
            table.Columns.Add("SIPStartDate", typeof(DateTime));
            table.Columns.Add("SIPEndDate", typeof(DateTime));
            table.Columns.Add("SIPAmount", typeof(double));
            table.Columns.Add("SIPFrequency", typeof(string));
            table.Columns.Add("SIPDays", typeof(string));
            table.Columns.Add("Status", typeof(string));
            table.Columns.Add("NSEOrdeRefID", typeof(string));
            table.Columns.Add("TranType", typeof(string));
            table.Columns.Add("AdviCharge", typeof(string));
            table.Columns.Add("OrderDetaID", typeof(string));
            table.Columns.Add("REINVEST_TAG", typeof(string));
            table.Columns.Add("RedeemType", typeof(string));
            table.Columns.Add("Redeemby", typeof(string));
            table.Columns.Add("Units", typeof(double));
            table.Columns.Add("Remark", typeof(string));
            table.Columns.Add("EUIN", typeof(string));
            table.Columns.Add("SALES_CHAN_CODE", typeof(string));
            table.Columns.Add("RTGSCode", typeof(string));
            table.Columns.Add("BankName", typeof(string));
            table.Columns.Add("Subbroker_ARN_Code", typeof(string));
            table.Columns.Add("BankAcco", typeof(string));
            table.Columns.Add("NSEAMCCode", typeof(string));
            table.Columns.Add("TargetProdCode", typeof(string));

            return table;
        }

        /// <summary>
        /// Converts each input order into a pair of rows: one in the order table and one in the
        /// detail table, at the same position. A row in one table is linked to its partner only by
        /// that shared position. An empty list gives two empty tables; a null list throws in the
        /// foreach.
        /// </summary>
        public DataSet GetPurchaseOrderSaveInputToParameters(List<NSEOrderInfo> inputInfo, string EUINNO, string ArnCode)
        {
            DataRow dRowOrderTable = null;
            DataRow dRow = null;
            // Declare Output Dataset

            DataSet dsOutput = null;
            DataTable dtTradTable = null;
            DataTable dtOrderDetailTable = null;
            try
            {
                dsOutput = new DataSet();
                //Create Empty Tables with Struct
                dtTradTable = CreateOrderTable();
                // Both tables come from the schema methods, so every column named below exists and
                // has a fixed type.
                dtOrderDetailTable = CreateOrderDetailTable();


                //Fill Parameters Data Here
                foreach (NSEOrderInfo ObjNSE in inputInfo)
                {



                    dRowOrderTable = dtTradTable.NewRow();

                    dRowOrderTable["NSEOrderID"] = ObjNSE.NSEOrderID;
                    dRowOrderTable["NSEIIN"] = ObjNSE.NSEIIN;
                    // EUIN and ARN come from the method's arguments, not from each order item, so
                    // all rows in one call share them; ARN goes only to the order table.
                    dRowOrderTable["EUIN"] = EUINNO;
                    dRowOrderTable["Remark"] = ObjNSE.Remark;
                    dRowOrderTable["ARN_CODE"] = ArnCode;
                    dRowOrderTable["SALES_CHAN_CODE"] = ObjNSE.SALES_CHAN_CODE;
                    dRowOrderTable["PayMode"] = ObjNSE.PayMode;
                    dRowOrderTable["BankAcco"] = ObjNSE.BankAcco;
                    dRowOrderTable["ChequeNo"] = ObjNSE.ChequeNo;
                    dRowOrderTable["ChequeDate"] = ObjNSE.ChequeDate;
                    dRowOrderTable["BankBranch"] = ObjNSE.BankBranch;
                    dRowOrderTable["UMRN"] = ObjNSE.UMRN;
                    dRowOrderTable["OrderSource"] = ObjNSE.OrderSource;
                    dRowOrderTable["Subbroker_ARN_Code"] = ObjNSE.Subbroker_ARN_Code;
                    dRowOrderTable["RTGSCode"] = ObjNSE.RTGSCode;
                    dRowOrderTable["BankName"] = ObjNSE.BankName;
                    dRowOrderTable["AMC"] = ObjNSE.AMC;
                    dRowOrderTable["Scheme"] = ObjNSE.Scheme;
                    dRowOrderTable["PRODUCT_CODE"] = ObjNSE.PRODUCT_CODE;
                    dRowOrderTable["Nomi1Name"] = ObjNSE.Nomi1Name;
                    dRowOrderTable["Nomi1DOB"] = ObjNSE.Nomi1DOB;
                    dRowOrderTable["Nomi1Addr"] = ObjNSE.Nomi1Addr;
                    dRowOrderTable["Nomi1City"] = ObjNSE.Nomi1City;
                    dRowOrderTable["Nomi1Stat"] = ObjNSE.Nomi1Stat;
                    dRowOrderTable["Nomi1PIN"] = ObjNSE.Nomi1PIN;
                    dRowOrderTable["Nomi1RelaCode"] = ObjNSE.Nomi1RelaCode;
                    dRowOrderTable["Nomi1Gard"] = ObjNSE.Nomi1Gard;
                    dRowOrderTable["Nomi2Name"] = ObjNSE.Nomi2Name;
                    dRowOrderTable["Nomi2DOB"] = ObjNSE.Nomi2DOB;
                    dRowOrderTable["Nomi2Addr"] = ObjNSE.Nomi2Addr;
                    dRowOrderTable["Nomi2Gard"] = ObjNSE.Nomi2Gard;
                    dRowOrderTable["Nomi3Name"] = ObjNSE.Nomi3Name;
                    dRowOrderTable["Nomi3DOB"] = ObjNSE.Nomi3DOB;
                    dRowOrderTable["Nomi3RelaCode"] = ObjNSE.Nomi3RelaCode;
                    dRowOrderTable["Nomi3Gard"] = ObjNSE.Nomi3Gard;
                    dRowOrderTable["IFSCCode"] = ObjNSE.IFSCCode;

                    dtTradTable.Rows.Add(dRowOrderTable);


                    // The detail row repeats several order-level values (remark, sales channel,
                    // RTGS code, bank name and account, sub-broker ARN) alongside the fund and SIP
                    // fields.
                    dRow = dtOrderDetailTable.NewRow();

                    dRow["AMCID"] = ObjNSE.AMCID;
                    dRow["FoliNumb"] = ObjNSE.FoliNumb;
                    dRow["SCHEME_CODE"] = ObjNSE.SCHEME_CODE;
                    dRow["AmountInvested"] = ObjNSE.AmountInvested;
                    dRow["FundID"] = ObjNSE.FundID;
                    dRow["DiviOptionType"] = ObjNSE.DiviOptionType;
                    dRow["SIPStartDate"] = ObjNSE.SIPStartDate;
                    dRow["SIPEndDate"] = ObjNSE.SIPEndDate;
                    dRow["SIPAmount"] = ObjNSE.SIPAmount;
                    dRow["SIPFrequency"] = ObjNSE.SIPFrequency;
                    dRow["SIPDays"] = ObjNSE.SIPDays;
                    dRow["Status"] = ObjNSE.Status;
                    dRow["NSEOrdeRefID"] = ObjNSE.NSEOrdeRefID;
                    dRow["TranType"] = ObjNSE.TranType;
                    dRow["AdviCharge"] = ObjNSE.AdviCharge;
                    dRow["OrderDetaID"] = ObjNSE.OrderDetaID;
                    // The dividend option overrides the item's own tag: "1" gives REINVEST_TAG
                    // "Y", "2" gives "N", and any other value keeps the item's REINVEST_TAG.
                    if (ObjNSE.DiviOptionType == "1")
                    {
                        dRow["REINVEST_TAG"] = "Y";
                    }
                    else if (ObjNSE.DiviOptionType == "2")
                        dRow["REINVEST_TAG"] = "N";
                    else
                        dRow["REINVEST_TAG"] = ObjNSE.REINVEST_TAG;
                    dRow["RedeemType"] = ObjNSE.RedeemType;
                    dRow["Redeemby"] = ObjNSE.Redeemby;
                    dRow["Units"] = ObjNSE.Units;
                    dRow["Remark"] = ObjNSE.Remark;
                    // The detail row takes the same EUIN argument as the order table.
                    dRow["EUIN"] = EUINNO;
                    dRow["SALES_CHAN_CODE"] = ObjNSE.SALES_CHAN_CODE;
                    dRow["RTGSCode"] = ObjNSE.RTGSCode;
                    dRow["BankName"] = ObjNSE.BankName;
                    dRow["Subbroker_ARN_Code"] = ObjNSE.Subbroker_ARN_Code;
                    dRow["BankAcco"] = ObjNSE.BankAcco;
                    dRow["NSEAMCCode"] = ObjNSE.NSEAMCCode;
                    dRow["FoliNumb"] = ObjNSE.FoliNumb;
                    dRow["TargetProdCode"] = ObjNSE.TargetProdCode;

                    // Rows are added inside the loop, so the two tables grow in step and keep the
                    // same row count.
                    dtOrderDetailTable.Rows.Add(dRow);
                }

                // Add Tables to Output DataSet
                dsOutput.Tables.AddRange(new System.Data.DataTable[] { dtTradTable, dtOrderDetailTable });

                // Accept Changes
                dsOutput.AcceptChanges();
            }

            catch
            {
                throw;
            }
            // AcceptChanges runs before the return, so every row's RowState is Unchanged, not
            // Added; a consumer that relies on GetChanges or on row state will find no pending
            // changes. The tables have no names set and are meant to be reached by position: order
            // table first, detail table second.
            return dsOutput;
        }


    }
}
