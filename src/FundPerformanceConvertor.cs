/*
 * Builds the parameter set for a fund-performance ranking and maps the ranked rows to
 * FundPerformanceInfo objects. The output method fills Returns from just one period column, chosen
 * by the ranking basis code passed to it, so the column read depends on that code.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class FundPerformanceConvertor
    {
        public ProcessParameters FundPerformanceInputToParameters(FundPerformanceInputInfo inputInfo, string dbInUse)
        {
            ProcessParameters parameters = null;
            try
            {
                // The first five parameters are constants plus the database name given by the
                // caller. The named parameters that follow carry the input's choices under long,
                // display-style keys.
                parameters = new ProcessParameters();
                parameters.Add(new ProcessParameter("AppDBName", dbInUse));
                parameters.Add(new ProcessParameter("IsAddedDefaultParameter", true));
                parameters.Add(new ProcessParameter("UserID", 1));
                parameters.Add(new ProcessParameter("AppID", 4));//VMGold parameter
                parameters.Add(new ProcessParameter("DashID", 4));//VMGold parameter



                parameters.Add(new ProcessParameter("Top X Performing Funds", inputInfo.ShowTop));
                parameters.Add(new ProcessParameter("Fund Performance Default Subcategory", inputInfo.Category));
                parameters.Add(new ProcessParameter("Fund Perfomance Default Period", inputInfo.RankingBasis));
                parameters.Add(new ProcessParameter("Fund Performance Default FundOption", inputInfo.FundType));
                parameters.Add(new ProcessParameter("Fund Performance Default FundReturn", inputInfo.Returns));

                // IsCallFromRecomFund and IsMobi are fixed at false and 1 for every call.
                parameters.Add(new ProcessParameter("IsCallFromRecomFund", false));

                parameters.Add(new ProcessParameter("IsMobi", 1));

                return parameters;
            }
            catch
            {
                throw;
            }
        }
        public List<FundPerformanceInfo> FundPerformanceOutput(DataTable dtResult, int fundSubCategory, string rankingBasis)
        {
            List<FundPerformanceInfo> lstFundPerformance = null;
            FundPerformanceInfo objFund = null;
            ValueConvertor convertor = null;
            try
            {
                // A null or empty result table returns null rather than an empty list.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstFundPerformance = new List<FundPerformanceInfo>();
                    foreach (DataRow r in dtResult.Rows)
                    {
                        objFund = new FundPerformanceInfo();

                        // UniqueNo and Distid are optional: they are read only when the table has
                        // those columns, and otherwise the fields keep their defaults. AMCID, AMC,
                        // FundID and Fund Name must be present.
                        if (r.Table.Columns.Contains("UniqueNo"))
                        {
                            objFund.UniqueNo = convertor.GetStringValue(r["UniqueNo"]);
                        }
                        if (r.Table.Columns.Contains("Distid"))
                        {
                            objFund.DistId = convertor.GetInt32Value(r["Distid"]);
                        }
                        objFund.AMCID = convertor.GetInt32Value(r["AMCID"]);
                        objFund.AMC = convertor.GetStringValue(r["AMC"]);
                        objFund.FundID = convertor.GetInt32Value(r["FundID"]);
                        objFund.FundName = convertor.GetStringValue(r["Fund Name"]);


                        // The ranking basis is a unit letter and a count joined by a tilde, and
                        // each known code maps to one return column; for example, M~3 reads 3 Mth
                        // and I~0 reads Ince. Comparison is exact and case-sensitive, so an
                        // unlisted or null basis leaves Returns at its default.
                        if (rankingBasis == "W~1")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["1 Week"]);
                        }
                        else if (rankingBasis == "M~1")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["1 Mth"]);
                        }
                        else if (rankingBasis == "M~3")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["3 Mth"]);
                        }
                        else if (rankingBasis == "M~6")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["6 Mth"]);
                        }
                        else if (rankingBasis == "Y~1")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["1 Year"]);
                        }
                        else if (rankingBasis == "Y~3")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["3 Yrs"]);
                        }
                        else if (rankingBasis == "Y~5")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["5 Yrs"]);
                        }
                        else if (rankingBasis == "I~0")
                        {
                            objFund.Returns = convertor.GetDoubleValue(r["Ince."]);
                        }
                        // Each row is added to the list even when no return column matched.
                        lstFundPerformance.Add(objFund);
                        objFund = null;
                    }
                }
                return lstFundPerformance;
            }
            catch
            {
                throw;
            }
            finally 
            { 
            // Clearing the locals in finally has no effect on the returned list, which is already
            // built by then.
            convertor = null;
            objFund = null;
            }
        }
    }
}
