/*
 * Prepares the parameter set for a mutual-fund portfolio valuation process and converts its result
 * table into PortfolioValInfo rows. The input method combines caller values with a block of fixed
 * flags and identifiers the process receives on every call. The caller values are the lookup ID,
 * the transaction and NAV cutoff dates, an optional fund category and a FIFO setting. The output
 * method maps each row, replaces disallowed characters in fund names, masks folio numbers
 * depending on a setting, and rounds each figure to a fixed precision. Each method compares its
 * settings string against "1" to switch its option on.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.AppServices.BusinessLogic.VMGold.WM;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class PortfolioValConvertor
    {
        public ProcessParameters PortfolioValInputToParameters(PortfolioValInputInfo inputInfo, DateTime navUptoDate, string settvalue)
        {
            ProcessParameters inputParameters = null;
            DataTable dtInputData = null;

            try
            {
                dtInputData = new DataTable();
                dtInputData.Columns.Add("LookUpID");
                DataRow dr = dtInputData.NewRow();
                // The single lookup key goes into a one-column table, which is exposed as a
                // DataView under TempCustomers.
                dr["LookUpID"] = inputInfo.GroupMembID;
                dtInputData.Rows.Add(dr);
                inputParameters = new ProcessParameters();
                inputParameters.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise));
                inputParameters.Add(new ProcessParameter("TempCustomers", dtInputData.DefaultView));
                inputParameters.Add(new ProcessParameter("TranDateUpTo", inputInfo.TranUptoDate.ToString("dd/MMM/yyyy")));
                inputParameters.Add(new ProcessParameter("NavDateUpTo", navUptoDate.ToString("dd/MMM/yyyy")));
                // FundCateID is sent only for categories 1, 2 or 3. Any other value, such as 0,
                // leaves the parameter out entirely.
                if (inputInfo.FundCateID == 1 || inputInfo.FundCateID == 2 || inputInfo.FundCateID == 3)
                {
                    inputParameters.Add(new ProcessParameter("FundCateID", inputInfo.FundCateID));
                }
                // The flags and IDs from here on are constants that do not depend on the input,
                // apart from NavUpTo and the FIFO option.
                inputParameters.Add(new ProcessParameter("IsNotRedeemed", true));
                inputParameters.Add(new ProcessParameter("orderBy", 'F'));
                inputParameters.Add(new ProcessParameter("ChangeFromPrev", 1));
                inputParameters.Add(new ProcessParameter("CalculateXIRR", true));
                inputParameters.Add(new ProcessParameter("tranPeriodCheck", true));
                // Both dates are compared as dd/MM/yyyy strings, so only the calendar day matters.
                // A NAV date equal to today sets NavUpTo to false, and any other day, past or
                // future, sets it to true.
                if (navUptoDate.ToString("dd/MM/yyyy").Equals(DateTime.Now.ToString("dd/MM/yyyy")))
                {
                    inputParameters.Add(new ProcessParameter("NavUpTo", false));
                }
                else
                {
                    inputParameters.Add(new ProcessParameter("NavUpTo", true));
                }
                // The FIFO average-cost option is added only when the setting is exactly "1".
                // Otherwise the parameter is absent rather than set to a negative value.
                if (settvalue == "1")
                {
                    inputParameters.Add(new ProcessParameter("CalculateAverageCostOnFIFOBasis", "Yes"));
                }
                inputParameters.Add(new ProcessParameter("userID", "1"));
                inputParameters.Add(new ProcessParameter("AppID", "4"));
                // These temporary tables are added with null values rather than left out.
                inputParameters.Add(new ProcessParameter("TempBranches", null));
                inputParameters.Add(new ProcessParameter("TempSaleChannels", null));
                inputParameters.Add(new ProcessParameter("TempDistributor", null));
                inputParameters.Add(new ProcessParameter("ignorRedeemedUnits", 1));
                return inputParameters;
            }
            catch
            {
                throw;
            }
        }
        public List<PortfolioValInfo> PortfolioValOutput(DataTable dtPortVal, string settingValue)
        {
            List<PortfolioValInfo> lstPortfolioVal = null;
            PortfolioValInfo portfolioValInfo = null;
            ValueConvertor valConv = null;
            try
            {
                // A null or empty table returns null.
                if (dtPortVal != null && dtPortVal.Rows.Count > 0)
                {
                    valConv = new ValueConvertor();
                    lstPortfolioVal = new List<PortfolioValInfo>();
                    foreach (DataRow dr in dtPortVal.Rows)
                    {
                        // folioNo is reset to empty for each row before the masking branch below.
                        string folioNo = "";
                        portfolioValInfo = new PortfolioValInfo();
                        portfolioValInfo.FolioID = valConv.GetInt32Value(dr["FoliID"]);
                        portfolioValInfo.AMCID = valConv.GetInt32Value(dr["AMCID"]);
                        portfolioValInfo.FundID = valConv.GetInt32Value(dr["FundID"]);
                        String fundshortName = valConv.GetStringValue(dr["FundShorName"]);
                        // Each run of characters other than letters, digits, underscore, slash and
                        // parentheses, spaces included, collapses into one space. For example,
                        // "Alpha Fund - Growth" becomes "Alpha Fund Growth".
                        fundshortName = Regex.Replace(fundshortName, @"[^0-9a-zA-Z_/()]+", " ");
                        portfolioValInfo.FundShorName = fundshortName;
                        portfolioValInfo.MembID = valConv.GetInt32Value(dr["MembID"]);
                        portfolioValInfo.Investor = valConv.GetStringValue(dr["Investor"]);
                        string folioNumber = valConv.GetStringValue(dr["FoliNumb"]);
                        if (settingValue == "1")
                        {
                            // A folio longer than four characters keeps only its last four behind
                            // four asterisks, so 12345678 becomes ****5678. A folio of four
                            // characters or fewer is kept as it is.
                            if (folioNumber.Length > 4)
                            {
                                folioNumber = folioNumber.Substring(folioNumber.Length - 4);
                                folioNo = "****" + folioNumber;
                            }
                            else
                                folioNo = folioNumber;
                        }
                        portfolioValInfo.FolioNumber = folioNo;
                        // Math.Round with no digit count rounds to a whole number using banker's
                        // rounding, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                        portfolioValInfo.MarketValue = Math.Round(valConv.GetDoubleValue(dr["PresentMarketValue"]));
                        portfolioValInfo.InvestedSince = valConv.GetDateTimeValue(dr["InvestedSince"]).ToString("dd/MM/yyyy");
                        // Units keep three decimals, NAV keeps four, and cost, weight and return
                        // figures keep two.
                        portfolioValInfo.UnitsHeld = Math.Round(valConv.GetDoubleValue(dr["BalanceUnits"]), 3);
                        portfolioValInfo.AvgCost = Math.Round(valConv.GetDoubleValue(dr["AvgCost"]), 2);
                        portfolioValInfo.PresentNAV = Math.Round(valConv.GetDoubleValue(dr["NAV"]), 4);
                        portfolioValInfo.PortfolioWeight = Math.Round(valConv.GetDoubleValue(dr["PortFolioWeight"]), 2);
                        portfolioValInfo.AbsRet = Math.Round(valConv.GetDoubleValue(dr["AbsRet"]), 2);
                        portfolioValInfo.XIRR = Math.Round(valConv.GetDoubleValue(dr["Xirr"]), 2);
                        // The group and member XIRR columns are copied onto each fund row as they
                        // arrive in the table.
                        portfolioValInfo.TotalGrouXIIR = Math.Round(valConv.GetDoubleValue(dr["GroupXirr"]), 2);
                        portfolioValInfo.TotalMembXIIR = Math.Round(valConv.GetDoubleValue(dr["MembXirr"]), 2);
                        String fundNameForCRM = valConv.GetStringValue(dr["FundNameForCRM"]);
                        // The chart label taken from FundNameForCRM gets the same character
                        // cleanup as the short fund name.
                        fundNameForCRM = Regex.Replace(fundNameForCRM, @"[^0-9a-zA-Z_/()]+", " ");
                        portfolioValInfo.FundNameForChart = fundNameForCRM;
                        portfolioValInfo.TotalInvested = Math.Round(valConv.GetDoubleValue(dr["CostAmount"]));
                        lstPortfolioVal.Add(portfolioValInfo);
                        portfolioValInfo = null;
                    }
                }
                return lstPortfolioVal;
            }
            catch
            {
                throw;
            }
        }
    }
}
