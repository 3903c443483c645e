/*
 * Builds the parameter set for a fixed-term investment report and maps its result rows to
 * FixedTermInvestmentInfo objects. Building the parameters also writes the maturity date, investor
 * flag and filter type back onto the input object, so the caller sees those changed values
 * afterwards. The output mapping formats dates as text, rounds amount and rate, and takes the
 * account number from one of two columns.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class FixedTermInvestConvertor
    {
        public ProcessParameters FixedTermInvestInputToParameters(FixedTermInvestmentInputInfo inputInfo)
        {
            ProcessParameters parameters = null;
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                dt.Columns.Add("LookUpID");

                DataRow r = dt.NewRow();
                r["LookUpID"] = inputInfo.MembID;
                dt.Rows.Add(r);
                // Formatting today's date and parsing it back gives today at midnight; both steps
                // use the current culture.
                inputInfo.MaturityDate = Convert.ToDateTime(DateTime.Today.ToString("dd/MMM/yyyy"));
                inputInfo.isInvester = 2;
                // FilterType becomes 2 when IsGroupWise is true and 1 otherwise. The same
                // IsGroupWise value is also passed unchanged as callByMail.
                inputInfo.FilterType = inputInfo.IsGroupWise == true ? 2 : 1;
                parameters = new ProcessParameters();
                parameters.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise));
                parameters.Add(new ProcessParameter("TempCustomers", dt.DefaultView));
                // The maturity date is sent as dd/MMM/yyyy text, not as a DateTime.
                parameters.Add(new ProcessParameter("MatuDateFrom", inputInfo.MaturityDate.ToString("dd/MMM/yyyy")));
                parameters.Add(new ProcessParameter("isInvester", inputInfo.isInvester));
                parameters.Add(new ProcessParameter("FilterType", inputInfo.FilterType));
                return parameters;
            }
            catch
            {
                // The catch only rethrows, leaving the exception and its stack trace as they were.
                throw;
            }
        }
        public List<FixedTermInvestmentInfo> PortfolioValOutput(DataTable dtOutputData)
        {
            List<FixedTermInvestmentInfo> lstFixedInvest = null;
            FixedTermInvestmentInfo objFix = null;
            ValueConvertor convertor = null;
            try
            {
                // A null or empty result table gives null rather than an empty list.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstFixedInvest = new List<FixedTermInvestmentInfo>();
                    foreach (DataRow r in dtOutputData.Rows)
                    {
                        objFix = new FixedTermInvestmentInfo();
                        objFix.InveID = convertor.GetInt32Value(r["InveID"]);
                        objFix.MembID = convertor.GetInt32Value(r["MembID"]);
                        objFix.Investor = convertor.GetStringValue(r["FullName"]);
                        objFix.ScheCode = convertor.GetInt32Value(r["ScheCode"]);
                        objFix.InvestmentType = convertor.GetStringValue(r["Investment Type"]);
                        objFix.InvestedOn = convertor.GetDateTimeValue(r["Invested On"]).ToString("dd/MM/yyyy");
                        objFix.CertificateNo = convertor.GetStringValue(r["CertificateNo"]);
                        // Amount and interest rate are rounded to two places with Math.Round's
                        // default midpoint-to-even rule; maturity amount is copied unrounded.
                        objFix.Amount = Math.Round(convertor.GetDoubleValue(r["Amount Invested"]),2);
                        objFix.InterestRate = Math.Round(convertor.GetDoubleValue(r["Interest Rate"]), 2);
                        objFix.MaturityAmount = convertor.GetDoubleValue(r["Maturity Amount"]);
                        objFix.MaturityDate = convertor.GetDateTimeValue(r["Maturity Date"]).ToString("dd/MM/yyyy");
                        objFix.IssuedBy = convertor.GetStringValue(r["InveDesc"]);
                        objFix.CompoundingMode = convertor.GetStringValue(r["CompModeText"]);
                        objFix.Term = convertor.GetStringValue(r["TermText"]);
                        objFix.GrouID = convertor.GetInt32Value(r["GrouID"]);
                        objFix.GrouCode = convertor.GetStringValue(r["GrouCode"]);
                        objFix.GrouDesc = convertor.GetStringValue(r["GrouDesc"]);
                        objFix.JoinHolder = convertor.GetStringValue(r["JoinHold"]);
                        // The demat account number is preferred. When it converts to null or an
                        // empty string, the certificate number fills AccountNo instead, so a row
                        // with an empty DemaAccoNumb and CertificateNo C1 gets AccountNo C1.
                        if (convertor.GetStringValue(r["DemaAccoNumb"]) == null || convertor.GetStringValue(r["DemaAccoNumb"]) == "")
                        {
                            objFix.AccountNo = convertor.GetStringValue(r["CertificateNo"]);
                        }
                        else
                        {
                            objFix.AccountNo = convertor.GetStringValue(r["DemaAccoNumb"]);
                        }
                        lstFixedInvest.Add(objFix);
                        objFix = null;
                    }
                }
                return lstFixedInvest;
            }
            catch
            {
                throw;
            }
        }
    }
}
