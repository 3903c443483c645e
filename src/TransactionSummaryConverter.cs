/*
 * Builds a transaction summary from a result table: one output item per row, plus the distinct
 * scheme names and investor names found in it. Rows are mapped in one pass. GetDistinctRecords is
 * then called twice on the same table, and everything is packed into a single
 * TransactionSummaryOutputInfo whose item list is sorted by scheme name. SetValue decides whether
 * folio numbers are masked, and RecordCount is copied from the caller rather than counted.
 */
using System.Linq;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;


namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class TransactionSummaryConverter
    {
        /// <summary>
        /// A null TranSummeryDeta throws NullReferenceException at the first Rows access, which is
        /// rethrown. An empty table gives an object with empty lists. Only a SetValue of exactly
        /// "1" masks folios.
        /// </summary>
        public TransactionSummaryOutputInfo GetTransactionSummaryOutput(DataTable TranSummeryDeta, string SetValue , ulong RecordCount)
        {
            TransactionSummaryOutputInfo TranSummeryObj = null;
            TransactionSummaryOutputInfo lstAccountDetailOut = null;
            
            List<TransactionSummaryOutputInfo> lstTransactionSummaryOutputInfo = null;
            List<DistinctSchemeName> lstDistinctSchemeName = null;
            List<DistinctInvestorName> lstDistinctInvestorName = null;
            ValueConvertor _valueConvertor = null;
            string folioNo = "";
            
            try
            {
                lstAccountDetailOut = new TransactionSummaryOutputInfo();
                lstAccountDetailOut.lstTransactionSummaryOutputInfo = new List<TransactionSummaryOutputInfo>();
                lstTransactionSummaryOutputInfo = new List<TransactionSummaryOutputInfo>();
                lstDistinctSchemeName = new List<DistinctSchemeName>();
                lstDistinctInvestorName = new List<DistinctInvestorName>();
                _valueConvertor = new ValueConvertor();


                DateTime Date;
                foreach (DataRow rDr in TranSummeryDeta.Rows)
                {
                    TranSummeryObj = new TransactionSummaryOutputInfo();
                    TranSummeryObj.SchemeName = _valueConvertor.GetStringValue(rDr["FundFullName"]);
                    if (SetValue == "1")
                    {
                        string FoloNO = _valueConvertor.GetStringValue(rDr["Folio No."]);
                        // A folio longer than four characters keeps its last four behind five
                        // asterisks, so "1234567890" becomes "*****7890". A folio of four
                        // characters or fewer, blank included, is shown unchanged.
                        if (FoloNO.Length > 4)
                        {
                            FoloNO = FoloNO.Substring(FoloNO.Length - 4);
                            folioNo = "*****" + FoloNO;
                        }
                        else
	                    {
                            folioNo = FoloNO;
	                    }
                        
                        TranSummeryObj.FolioNo = folioNo;
                    }
                    else
                    {
                        TranSummeryObj.FolioNo = _valueConvertor.GetStringValue(rDr["Folio No."]);
                    }
                    Date = _valueConvertor.GetDateTimeValue(rDr["Date"]);
                    TranSummeryObj.InvesterName = _valueConvertor.GetStringValue(rDr["Investor"]);
                    // The two-digit year drops the century, and a blank date prints as 01/01/01.
                    TranSummeryObj.Date = Date.ToString("dd/MM/yy");
                    TranSummeryObj.TransactionType = _valueConvertor.GetStringValue(rDr["Transaction Type"]);
                    // Units and Amount keep the cell's text form unparsed, so their formatting is
                    // whatever Convert.ToString gives under the current culture.
                    TranSummeryObj.Units = _valueConvertor.GetStringValue(rDr["Units"]);
                    TranSummeryObj.Amount = _valueConvertor.GetStringValue(rDr["Amount"]);
                    TranSummeryObj.IsInward = _valueConvertor.GetBooleanValue(rDr["IsInward"]);
                    TranSummeryObj.Holding = _valueConvertor.GetStringValue(rDr["Holding"]);
                    TranSummeryObj.TranID = _valueConvertor.GetInt32Value(rDr["TranID"]);
                    lstTransactionSummaryOutputInfo.Add(TranSummeryObj);
                }

                string[] schemeColumns = { "FundFullName" };
                // The scheme list comes from a separate distinct pass and is not sorted, unlike
                // the item list. A DBNull scheme name appears as one entry with empty text.
                DataTable dtDistinctSchemeName = GetDistinctRecords(TranSummeryDeta, schemeColumns);

                DistinctSchemeName DistinctSchemeNameObj = new DistinctSchemeName();
                foreach (DataRow rDr in dtDistinctSchemeName.Rows)
                {
                    DistinctSchemeNameObj = new DistinctSchemeName();
                    DistinctSchemeNameObj.SchemeName = _valueConvertor.GetStringValue(rDr["FundFullName"]);
                    lstDistinctSchemeName.Add(DistinctSchemeNameObj);
                }

                string[] investorColumns = { "Investor" };
                // The investor list is built the same way and is likewise left unsorted.
                DataTable dtDistinctinvester = GetDistinctRecords(TranSummeryDeta, investorColumns);

                DistinctInvestorName DistinctInvestorNameObj = new DistinctInvestorName();
                foreach (DataRow rDr in dtDistinctinvester.Rows)
                {
                    DistinctInvestorNameObj = new DistinctInvestorName();
                    DistinctInvestorNameObj.InvesterName = _valueConvertor.GetStringValue(rDr["Investor"]);
                    lstDistinctInvestorName.Add(DistinctInvestorNameObj);
                }

                lstAccountDetailOut.RecordCount= RecordCount;
                // OrderBy is stable, so items with the same scheme name keep their row order. The
                // comparison uses the current culture's default string ordering.
                lstAccountDetailOut.lstTransactionSummaryOutputInfo = lstTransactionSummaryOutputInfo.OrderBy(o => o.SchemeName).ToList();
                lstAccountDetailOut.lstDistinctSchemeName = lstDistinctSchemeName;
                lstAccountDetailOut.lstDistinctInvestorName = lstDistinctInvestorName;
            }
            catch
            {
                throw;
            }

            return lstAccountDetailOut;
        }


        /// <summary>
        /// DataView.ToTable with distinct set to true returns a new table holding only the named
        /// columns, with duplicate combinations of their values removed. The source table is left
        /// as it was.
        /// </summary>
        public static DataTable GetDistinctRecords(DataTable dt, string[] Columns)
        {
            DataTable dtDistinct = new DataTable();
            dtDistinct = dt.DefaultView.ToTable(true, Columns);
            return dtDistinct;
        }
    }
}
