/*
 * Packs a set of selected funds and SIP settings into process parameters for a fund comparison,
 * then maps the comparison results into SIPComparisonInfo objects. Each selected fund arrives as
 * one '~'-delimited string, which is split into a typed four-column table. On output, two fields
 * are derived here rather than read: average price is invested amount over units, and total value
 * is present value plus dividends.
 */
using System;
using System.Collections.Generic;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class SIPComparisonConvertor
    {
        public ProcessParameters SIPComparisonInputToParameters(SIPComparisonInputInfo inputInfo)
        {
            ProcessParameters inputParameters = null;
            DataTable dtInputData = null;
            DataRow dr = null;
            try
            {
                dtInputData = new DataTable();
                dtInputData.Columns.Add("AMCID",typeof(System.Int32));
                dtInputData.Columns.Add("AMC", typeof(System.String));
                dtInputData.Columns.Add("FundID", typeof(System.Int32));
                dtInputData.Columns.Add("FundName", typeof(System.String));
                // Each string needs at least four '~'-separated parts in the order AMC ID, AMC
                // name, fund ID, fund name. For example, "7~AlphaAMC~1203~Alpha Equity" gives
                // AMCID 7 and FundID 1203. Fewer parts throw IndexOutOfRangeException, and a
                // non-numeric ID fails when the row converts it to Int32.
                foreach (string s in inputInfo.AMCIDAndFundID)
                {
                    dr = dtInputData.NewRow();
                    dr["AMCID"] = s.Split('~')[0];
                    dr["AMC"] = s.Split('~')[1];
                    dr["FundID"] = s.Split('~')[2];
                    dr["FundName"] = s.Split('~')[3];
                    dtInputData.Rows.Add(dr);
                }
                inputParameters = new ProcessParameters();
                // The DataTable itself is passed here, not its DefaultView.
                inputParameters.Add(new ProcessParameter("SelectedFundTable", dtInputData));
                inputParameters.Add(new ProcessParameter("InstallmentAmount", inputInfo.InstallmentAmount));
                inputParameters.Add(new ProcessParameter("Basis", inputInfo.Basis));
                return inputParameters;
            }
            catch
            {
                throw;
            }
        }
        public List<SIPComparisonInfo> SIPComparisonOutput(DataTable dtResult)
        {
            List<SIPComparisonInfo> lstSipRes = null;
            SIPComparisonInfo sipComInfo = null;
            ValueConvertor valConv = null;
            try
            {
                // Returns null when there are no result rows.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    valConv = new ValueConvertor();
                    lstSipRes = new List<SIPComparisonInfo>();
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        sipComInfo = new SIPComparisonInfo();
                        sipComInfo.AMCName = valConv.GetStringValue(dr["AMC"]);
                        sipComInfo.FundName = valConv.GetStringValue(dr["FundName"]);
                        sipComInfo.NAV = Math.Round(valConv.GetDoubleValue(dr["NAV"]),4);
                        sipComInfo.AsOn = valConv.GetDateTimeValue(dr["NAVDate"]).ToString("dd/MM/yyyy");
                        sipComInfo.UnitsAccumulated = Math.Round(valConv.GetDoubleValue(dr["UnitsAccumulated"]),3);
                        sipComInfo.TotalInvested = Math.Round(valConv.GetDoubleValue(dr["TotalInvested"]));
                        // Units are rounded to three places first, so a unit count that rounds to
                        // 0 gives an AveragePrice of 0 instead of dividing by zero. For example,
                        // 12000 invested over 845.321 units gives 14.2.
                        if(sipComInfo.UnitsAccumulated!=0)
                        {
                            sipComInfo.AveragePrice = Math.Round(sipComInfo.TotalInvested / sipComInfo.UnitsAccumulated,2);
                        }
                        else
                        {
                            sipComInfo.AveragePrice = 0;
                        }
                        sipComInfo.PresentValue = Math.Round(valConv.GetDoubleValue(dr["PresentValue"]));
                        sipComInfo.DividendPaid = Math.Round(valConv.GetDoubleValue(dr["DividendPaid"]));
                        // TotalValue is built from the already-rounded parts, for example 15400
                        // present value plus 600 dividends gives 16000.
                        sipComInfo.TotalValue = Math.Round(sipComInfo.PresentValue + sipComInfo.DividendPaid);
                        // The value is read from the hyphenated column XIRR-AbsoluteReturn and
                        // rounded to two places.
                        sipComInfo.XIRROrAbsRet = Math.Round(valConv.GetDoubleValue(dr["XIRR-AbsoluteReturn"]),2);
                        sipComInfo.Period = valConv.GetInt32Value(dr["Period"]);
                        sipComInfo.InceptionDate = valConv.GetDateTimeValue(dr["InceptionDate"]).ToString("dd/MM/yyyy");
                        lstSipRes.Add(sipComInfo);
                        sipComInfo = null;
                    }
                }
                return lstSipRes;
            }
            catch
            {
                throw;
            }
            finally
            {
                sipComInfo = null;
                valConv = null;
            }
        }
    }
}
