/*
 * Turns a SIP performance request into the named parameter set a report process reads, and turns
 * that process's result table back into a list of per-date rows. The two methods share no state.
 * The input method fixes several parameters to constants. The output method reads cells through
 * ValueConvertor, so blank or DBNull cells become 0 or the default date instead of failing.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using Bralerio.Shared.VMGold.NL.Policy;

using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class SIPPerformanceConvertor
    {
        /// <summary>
        /// Only FundID, Frequency, Installments and InstallmentAmount come from inputInfo; the
        /// dates and database name are separate arguments. Whatever reads these parameters looks
        /// them up by name, so their spelling and case must stay as written.
        /// </summary>
        public ProcessParameters SIPPerformanceInputToParameters(SIPPerformanceInputInfo inputInfo, DateTime startDate, DateTime toDate, string appDBName)
        {
            ProcessParameters processParams = null;
            
            try
            {
                processParams = new ProcessParameters();

                processParams.Add(new ProcessParameter("AppDBName", appDBName));
                // CalculateXIRR, LOAD, XIRR and DIVIDENDS are fixed here, not read from the input.
                // CalculateXIRR and LOAD are strings, while XIRR and DIVIDENDS are integers.
                processParams.Add(new ProcessParameter("CalculateXIRR", "false"));
                processParams.Add(new ProcessParameter("STARTDATE", startDate));
                processParams.Add(new ProcessParameter("FUNDID", inputInfo.FundID));
               
                processParams.Add(new ProcessParameter("FREQUENCY", inputInfo.Frequency));
                processParams.Add(new ProcessParameter("NUMBER_OF_INSTALLMENT", inputInfo.Installments));
                processParams.Add(new ProcessParameter("LOAD", "0"));
                processParams.Add(new ProcessParameter("INSTALLMENT_AMOUNT", inputInfo.InstallmentAmount));
                processParams.Add(new ProcessParameter("XIRR", 0));
                
                processParams.Add(new ProcessParameter("DIVIDENDS", 0));
                processParams.Add(new ProcessParameter("ENDDATE", toDate));
                

                return processParams;
            }
            catch
            {
                throw;
            }
        }

        public List<SIPPerformanceInfo> SIPPerformanceOutput(DataTable dtResult)
        {
            List<SIPPerformanceInfo> lstOutputData = null;
            SIPPerformanceInfo outputData = null;
            ValueConvertor valConvertor = null;

            try
            {
                // A null or row-less table yields null rather than an empty list, so callers must
                // check for null.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();
                    lstOutputData = new List<SIPPerformanceInfo>();

                    foreach (DataRow row in dtResult.Rows)
                    {
                        outputData = new SIPPerformanceInfo();
                        // A blank date becomes DateTime's default and prints as 01/01/0001. The
                        // '/' in the format is replaced by the current culture's date separator.
                        outputData.Date = valConvertor.GetDateTimeValue(row["Date"]).ToString("dd/MM/yyyy");
                        outputData.UnitsOpeningBalance = valConvertor.GetDoubleValue(row["UnitsOpeningBalance"]);
                        outputData.AmountInvested = valConvertor.GetDoubleValue(row["Amt.Invested"]);
                        // NAV keeps four decimals, so 12.345678 becomes 12.3457, and Math.Round
                        // sends exact midpoints to the even digit. The other values pass through
                        // unrounded.
                        outputData.NAV = Math.Round(valConvertor.GetDoubleValue(row["NAV"]), 4);
                        outputData.UnitsAdded = valConvertor.GetDoubleValue(row["UnitsAdded"]);
                        outputData.UnitsClosingBalance = valConvertor.GetDoubleValue(row["UnitsClosingBalance"]);
                        outputData.AverageCost = valConvertor.GetDoubleValue(row["AverageCost"]);
                        outputData.MarketValue = valConvertor.GetDoubleValue(row["MarketValue"]);

                        lstOutputData.Add(outputData);
                        outputData = null;

                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                outputData = null;
                valConvertor = null;
            }

            return lstOutputData;
        }
    }
}
