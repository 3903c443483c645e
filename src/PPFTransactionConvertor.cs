/*
 * Builds the process parameters for a PPF transaction report and maps its result rows into
 * PPFTransactionInfo objects. The input side puts the member ID into a one-row lookup table passed
 * as a DataView, with the start and end dates as text and a group-wise flag. The output side
 * copies account and transaction fields from each row. The debit, credit, interest and yearly
 * investment figures are instead summed over every row that shares the same AccoID, so all rows of
 * one account carry identical totals.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class PPFTransactionConvertor
    {
        public ProcessParameters PPFTransactionInputToParameters(PPFTransactionInputInfo inputInfo)
        {
            ProcessParameters inputParameters = null;
            DataTable dtInputData = null;
            try
            {
                dtInputData = new DataTable();
                dtInputData.Columns.Add("LookUpID");
                DataRow dr = dtInputData.NewRow();
                // Only MembID is used as the lookup key here, with no fallback to a group ID.
                // Group-wise behaviour is carried separately by the IsGroupWise parameter.
                dr["LookUpID"] = inputInfo.MembID;
                dtInputData.Rows.Add(dr);
                inputParameters = new ProcessParameters();
                inputParameters.Add(new ProcessParameter("tempCustomer", dtInputData.DefaultView));
                // Both dates are sent as day/abbreviated-month/year text, and the month name
                // follows the current culture.
                inputParameters.Add(new ProcessParameter("fromDate", inputInfo.StartDate.ToString("dd/MMM/yyyy")));
                inputParameters.Add(new ProcessParameter("toDate", inputInfo.EndDate.ToString("dd/MMM/yyyy")));
                inputParameters.Add(new ProcessParameter("IsGroupWise", inputInfo.IsGroupWise));
                return inputParameters;
            }
            catch
            {
                throw;
            }
        }
        public List<PPFTransactionInfo> PPFTransactionOutput(DataTable dtOutputData)
        {
            List<PPFTransactionInfo> lstPPF = null;
            PPFTransactionInfo pPFInfo = null;
            ValueConvertor valConv = null;
            try
            {
                // A null or empty table yields a null list rather than an empty one.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    valConv = new ValueConvertor();
                    lstPPF = new List<PPFTransactionInfo>();
                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        pPFInfo = new PPFTransactionInfo();
                        pPFInfo.PPFID = valConv.GetInt32Value(dr["PPFID"]);
                        // The AccoID column fills MembID. The same AccoID value also keys the
                        // per-account sums further down.
                        pPFInfo.MembID = valConv.GetInt32Value(dr["AccoID"]);
                        pPFInfo.Investor = valConv.GetStringValue(dr["ShorName"]);
                        pPFInfo.AccountNo = valConv.GetStringValue(dr["AccoNumb"]);
                        // Dates become dd/MM/yyyy strings. What an empty cell turns into depends
                        // on ValueConvertor.GetDateTimeValue.
                        pPFInfo.AccoOpenDate = valConv.GetDateTimeValue(dr["AccoOpenDate"]).ToString("dd/MM/yyyy");
                        pPFInfo.MaturityDate = valConv.GetDateTimeValue(dr["MatuDate"]).ToString("dd/MM/yyyy");
                        pPFInfo.PostOfficeBank = valConv.GetStringValue(dr["InveDesc"]);
                        pPFInfo.Nominee = valConv.GetStringValue(dr["Nominee"]);

                        pPFInfo.PPFTranID = valConv.GetInt32Value(dr["PPFTranID"]);
                        pPFInfo.TranDate = valConv.GetDateTimeValue(dr["TranDate"]).ToString("dd/MM/yyyy");
                        pPFInfo.Balance = valConv.GetDoubleValue(dr["Balance"]);
                        pPFInfo.GrouID = valConv.GetInt32Value(dr["GrouID"]);
                        pPFInfo.GrouCode = valConv.GetStringValue(dr["GrouCode"]);
                        pPFInfo.Description = valConv.GetStringValue(dr["Description"]);
                        // DataTable.Compute sums Debit over all rows whose AccoID equals this
                        // row's. For example, three rows for account 101 with debits 500, 0 and
                        // 250 each get Debit 750. The filter is built by concatenation, so it
                        // expects a numeric AccoID. Compute runs again for every row, so the work
                        // grows with the square of the row count.
                        pPFInfo.Debit = valConv.GetDoubleValue(dtOutputData.Compute("Sum(Debit)", "AccoID=" + dr["AccoID"]?.ToString()));
                        pPFInfo.Credit = valConv.GetDoubleValue(dtOutputData.Compute("Sum(Credit)", "AccoID=" + dr["AccoID"]?.ToString()));
                        pPFInfo.InterestEarned= valConv.GetDoubleValue(dtOutputData.Compute("Sum(InteEarned)", "AccoID=" + dr["AccoID"]?.ToString()));
                        // Amount is taken from this row only, unlike the summed figures around it.
                        pPFInfo.Amount = valConv.GetDoubleValue(dr["Amount"]);
                        pPFInfo.InvestmentFinancialYear = valConv.GetDoubleValue(dtOutputData.Compute("Sum(InvestmentFinancialYear)", "AccoID=" + dr["AccoID"]?.ToString()));
                        lstPPF.Add(pPFInfo);
                        pPFInfo = null;
                    }
                }
                return lstPPF;
            }
            catch
            {
                throw;
            }
        }
    }
}
