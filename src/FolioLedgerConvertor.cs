/*
 * Prepares the parameters for a folio ledger report and converts its summary and transaction
 * tables into FolioSummary and FolioTransactionDetails lists. The input side passes the folio ID
 * and the member ID as separate one-row tables, plus a set of report switches. The summary side
 * pairs every summary row with every folio row and computes a held-days figure from dates in both.
 * The transaction side copies the investor and holder names supplied by the caller onto every
 * transaction.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class FolioLedgerConvertor
    {
        public ProcessParameters FolioLedgerInputToParameters(FolioLedgerInputInfo folioLedgerInputInfo)
        {
            ProcessParameters parameters = null;
            DataTable dt = null;
            DataTable dtCustomers = null;
            try
            {
                // Each ID travels in its own single-column, single-row table whose column name is
                // the key the report looks up. The untyped columns hold the IDs as strings.
                dt = new DataTable();
                dt.Columns.Add("FoliID");

                DataRow r = dt.NewRow();
                r["FoliID"] = folioLedgerInputInfo.FolioID;
                dt.Rows.Add(r);

                dtCustomers = new DataTable();
                dtCustomers.Columns.Add("LookUpID");

                DataRow r1 = dtCustomers.NewRow();
                r1["LookUpID"] = folioLedgerInputInfo.MembID;
                dtCustomers.Rows.Add(r1);

               
                parameters = new ProcessParameters();
                parameters.Add(new ProcessParameter("TempFolio", dt.DefaultView));
                parameters.Add(new ProcessParameter("callByMail", folioLedgerInputInfo.IsGroupWise));
                parameters.Add(new ProcessParameter("callByMail", folioLedgerInputInfo.IsGroupWise == true ? 1 : 0));
                parameters.Add(new ProcessParameter("TempGroup", dtCustomers.DefaultView));
                // The start and end dates are passed as the four-character text NULL, not as null
                // references.
                parameters.Add(new ProcessParameter("StartDate", "NULL"));
                parameters.Add(new ProcessParameter("EndDate", "NULL"));
                parameters.Add(new ProcessParameter("tranPeriodCheck", false));
                parameters.Add(new ProcessParameter("CalculateXIRR", true));
                parameters.Add(new ProcessParameter("IsNotRedeemed", true));
                parameters.Add(new ProcessParameter("IgnoreRedeemedFolio", false));
                // Only MembID, FolioID, IsGroupWise, FundID and IsSummary come from the input;
                // every other parameter here is a constant.
                parameters.Add(new ProcessParameter("FundID", folioLedgerInputInfo.FundID));
                parameters.Add(new ProcessParameter("IsFolioSummary", folioLedgerInputInfo.IsSummary));
                // IsMobileApp goes as the string 1, while userID and AppID go as integers.
                parameters.Add(new ProcessParameter("IsMobileApp", "1"));
                parameters.Add(new ProcessParameter("userID", 1));
                parameters.Add(new ProcessParameter("AppID", 4));
                parameters.Add(new ProcessParameter("ConsiderReversalTransactions", true));
                return parameters;
            }
            catch
            {
                throw;
            }
        }

        public List<FolioSummary> FolioLedgerSummaryOutput(DataTable dtSummary,DataTable dtfolio)
        {
            List<FolioSummary> lstFolioSummary = null;
            FolioSummary objFolioSummary = null;
            ValueConvertor convertor = null;
            try
            {
                // A null or empty summary table returns null. When it has rows, dtfolio must be
                // non-null, because its rows are enumerated for each summary row.
                if (dtSummary != null && dtSummary.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstFolioSummary = new List<FolioSummary>();
                    foreach (DataRow r in dtSummary.Rows)
                    {
                        // The inner loop makes one FolioSummary per pair of summary row and folio
                        // row. One summary row and three folio rows give three entries that share
                        // every summary field and differ only in Days.
                        foreach (DataRow r1 in dtfolio.Rows)
                        {
                            objFolioSummary = new FolioSummary();
                            objFolioSummary.InvestedSince = convertor.GetDateTimeValue(r["InvestedSince"]).ToString("dd/MM/yyyy");
                            // Math.Round on a decimal with no digits argument rounds to a whole
                            // number using the to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
                            // Units keep three places, average cost two and NAV four.
                            objFolioSummary.Purchases = Math.Round(convertor.GetDecimalValue(r["Purchases"]));
                            objFolioSummary.SwitchIn = Math.Round(convertor.GetDecimalValue(r["SwitchIn"]));
                            objFolioSummary.DividendReInv = Math.Round(convertor.GetDecimalValue(r["DividendReInv"]));
                            objFolioSummary.Redemptions = Math.Round(convertor.GetDecimalValue(r["Redemption"]));
                            objFolioSummary.SwitchOut = Math.Round(convertor.GetDecimalValue(r["SwitchOut"]));
                            objFolioSummary.DividendPayout = Math.Round(convertor.GetDecimalValue(r["DividendPayout"]));
                            objFolioSummary.UnitsHeld = Math.Round(convertor.GetDecimalValue(r["UnitsHeld"]),3);
                            objFolioSummary.AvgCost = Math.Round(convertor.GetDecimalValue(r["AvgCost"]),2);
                            objFolioSummary.PresentNav = Math.Round(convertor.GetDecimalValue(r["PresentNav"]),4);
                            objFolioSummary.MarketValue = Math.Round(convertor.GetDecimalValue(r["MarketValue"]));
                            objFolioSummary.XIRR = Math.Round(convertor.GetDecimalValue(r["XIRR"]),2);
                            objFolioSummary.AbsRet = Math.Round(convertor.GetDecimalValue(r["AbsRet"]),2);
                            objFolioSummary.InvestorName = convertor.GetStringValue(r["ShortName"]);
                            objFolioSummary.SecondApplName = convertor.GetStringValue(r["SecoApplName"]);
                            objFolioSummary.ThirdApplName = convertor.GetStringValue(r["ThirApplName"]);
                            objFolioSummary.ModeOfHoldDescription = convertor.GetStringValue(r["ModeOfHoldDescription"]);
                            // Days held is computed only when the row's InvestedSince is not
                            // DBNull. Otherwise it is shown as "N.A".
                            if (r["InvestedSince"] != DBNull.Value) {
                                // When the folio row's cbunits is null or not positive, days run
                                // from InvestedSince to that row's TranDate, both taken as dates
                                // only. A TranDate ten days after InvestedSince gives 10.
                                if (r1["cbunits"] == DBNull.Value || Convert.ToDecimal(r1["cbunits"]) <= 0)
                                {
                                    var date1 = Convert.ToDateTime(r1["TranDate"]).Date;
                                    TimeSpan ts = date1.Subtract(Convert.ToDateTime(r["InvestedSince"]).Date);
                                    // Convert.ToString of TimeSpan.Days gives the count as plain
                                    // text. A TranDate before InvestedSince yields a negative
                                    // number rather than an error.
                                    objFolioSummary.Days = Convert.ToString(ts.Days);
                                }
                                else
                                {
                                    // When NAVDate is DBNull or not later than InvestedSince,
                                    // days are counted from InvestedSince to now.
                                    if ((r1["NAVDate"] == DBNull.Value) || (Convert.ToDateTime(r1["NAVDate"]).Date <= Convert.ToDateTime(r["InvestedSince"]).Date))
                                    {
                                        // DateTime.Now keeps its time of day while InvestedSince
                                        // is cut to midnight, and TimeSpan.Days drops the partial
                                        // day, so the result is the count of whole days elapsed.
                                        var date1 = DateTime.Now;
                                        TimeSpan ts = date1.Subtract(Convert.ToDateTime(r["InvestedSince"]).Date);
                                        objFolioSummary.Days = Convert.ToString(ts.Days);
                                    }
                                    else {
                                        var date1 = Convert.ToDateTime(r1["NAVDate"]).Date;
                                        TimeSpan ts = date1.Subtract(Convert.ToDateTime(r["InvestedSince"]).Date);
                                        // Adding one counts both ends, so a NAVDate ten days after
                                        // InvestedSince gives 11, unlike the other two branches.
                                        objFolioSummary.Days = Convert.ToString(ts.Days+1);
                                    }
                                    
                                }
                            }
                            else {
                                objFolioSummary.Days = "N.A";
                            }



                            lstFolioSummary.Add(objFolioSummary);
                        }
                    }
                }
                return lstFolioSummary;
            }
            catch
            {
                throw;
            }
        }
        public List<FolioTransactionDetails> FolioLedgerTransactionOutput(DataTable dtTrans, string investorName, string secondApplName, string thirdApplName, string modeOfHold)
        {
           List<FolioTransactionDetails> lstTransactions = null;
         FolioTransactionDetails objFolioTrans = null;
            ValueConvertor convertor = null;
            try
            {
                // A null or empty transaction table returns null.
                if (dtTrans != null && dtTrans.Rows.Count > 0)
                {
                    lstTransactions = new List<FolioTransactionDetails>();

                    convertor = new ValueConvertor();
                    foreach (DataRow r in dtTrans.Rows)
                    {
                        objFolioTrans = new FolioTransactionDetails();
                        // Each optional column is read only when it is not DBNull. A DBNull leaves
                        // that field at whatever FolioTransactionDetails initialises it to.
                        if (r["TranDate"] != DBNull.Value)
                            objFolioTrans.TransDate = convertor.GetDateTimeValue(r["TranDate"]).ToString("dd/MM/yyyy");
                        if (r["TranTypeDesc"] != DBNull.Value)
                            objFolioTrans.Description = convertor.GetStringValue(r["TranTypeDesc"]);
                        if (r["TradPric"] != DBNull.Value)
                            objFolioTrans.TradePrice = Math.Round(convertor.GetDecimalValue(r["TradPric"]),4);
                        if (r["STT"] != DBNull.Value)
                            objFolioTrans.STT = Math.Round(Convert.ToDecimal(r["STT"]),2);
                        // A DBNull or false IsInward takes the debit branch. An inward row reports
                        // CreditAmount and CreditUnits, any other row DebitAmount and DebitUnits,
                        // with amounts at two places and units at three.
                        if (r["IsInward"] != DBNull.Value && convertor.GetBooleanValue(r["IsInward"]))
                        {
                            objFolioTrans.Amount = Math.Round(convertor.GetDecimalValue(r["CreditAmount"]),2);
                            objFolioTrans.Units = Math.Round(convertor.GetDecimalValue(r["CreditUnits"]),3);
                        }
                        else
                        {
                            objFolioTrans.Amount = Math.Round(convertor.GetDecimalValue(r["DebitAmount"]),2);
                            objFolioTrans.Units = Math.Round(convertor.GetDecimalValue(r["DebitUnits"]), 3);
                        }
                            if ((r["cbunits"] != DBNull.Value))
                        {
                            // Balance units come from cbunits, the same column the summary uses to
                            // choose the end date that Days counts to.
                            objFolioTrans.BalanceUnits = Math.Round(Convert.ToDecimal(r["cbunits"]),3);
                        }
                        if (r["Tax"] != DBNull.Value)
                        {
                            objFolioTrans.TDS = Math.Round(Convert.ToDecimal(r["Tax"]),2);
                        }
                        if (r["StampDuty"] != DBNull.Value)
                        {
                            objFolioTrans.StampDuty = Math.Round(Convert.ToDecimal(r["StampDuty"]),2);
                        }
                        // The four holder fields come from the arguments, not from the row, so
                        // every transaction in the list carries the same names and mode of
                        // holding.
                        objFolioTrans.InvestorName = investorName;
                        objFolioTrans.SecondApplName = secondApplName;
                        objFolioTrans.ThirdApplName = thirdApplName;
                        objFolioTrans.ModeOfHoldDescription = modeOfHold;

                        objFolioTrans.IsInward = convertor.GetBooleanValue(r["IsInward"]);
                        lstTransactions.Add(objFolioTrans);
                    }

                }
                return lstTransactions;
            }
            catch
            {
                throw;
            }
        }
    }
}
