/*
 * Turns a fund snapshot request into report process parameters, and maps the report's result
 * tables back into view objects. The input method builds a one-row lookup table holding the fund
 * ID. It sends that table with fixed display values and the NAV date range. The output methods
 * each take one result table and map its rows, through a fresh ValueConvertor per call, into a
 * list: basic fund facts, NAV chart points, period returns against a benchmark, and sector or
 * company allocation. Every output method returns null, not an empty list, when its source table
 * is null or has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.CommonLibrary.Logging;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    /// <summary>
    /// Holds no fields; each method works only on its own locals and arguments, so one instance can
    /// serve calls one after another.
    /// </summary>
    public class FundSnapShotConvertor
    {
        /// <summary>
        /// FundSnapShot Parameters Convert
        /// </summary>
        /// <param name="inputInfo">FundSnapShotInputInfo</param>
        /// <returns>ProcessParameters</returns>
        public ProcessParameters FundSnapShotInputToParameters(FundSnapShotInputInfo inputInfo)
        {
            ProcessParameters _PParam = null;
            DataTable _DTParam = null;
            DataRow _DRowParam = null;

            try
            {
                // The lookup table gets exactly one row, with Select set to true and LookupID set
                // to the requested fund, so the parameter set names a single fund.
                _DTParam = new DataTable();
                _DTParam.Columns.Add("Select", typeof(bool));
                _DTParam.Columns.Add("LookupID", typeof(Int32));

                _DRowParam = _DTParam.NewRow();
                _DRowParam["Select"] = true;
                _DRowParam["LookupID"] = inputInfo.FundID;

                _DTParam.Rows.Add(_DRowParam);

                _PParam = new Bralerio.Shared.Report.ProcessParameters();
                // The table is passed as its DefaultView rather than as the DataTable itself,
                // unlike the growth calculator input, which passes the table.
                _PParam.Add(new ProcessParameter("TempFundTable", _DTParam.DefaultView));
                // ShowTop and IsMobi are the same on every call; only the fund and the two NAV
                // dates come from the input.
                _PParam.Add(new ProcessParameter("ShowTop", 15));
                _PParam.Add(new ProcessParameter("IsMobi", 1));
                // The NAV dates are passed as they arrive, with no formatting, unlike the date
                // strings the gain and loss input builds.
                _PParam.Add(new ProcessParameter("NavStartDate", inputInfo.NavStartDate));
                _PParam.Add(new ProcessParameter("NavEndDate", inputInfo.NavEndDate));


                return _PParam;
            }
            catch
            {
                throw;
            }
            finally
            {
                _DTParam = null;
                _DRowParam = null;
            }
        }

        /// <summary>
        /// FundSnapShot ouput convert 
        /// </summary>
        /// <param name="dtResult">Datatable</param>
        /// <returns>List of FundSnapShotBasicInfo</returns>
        public List<FundSnapShotBasicInfo> FundSnapShotOutputBasicInfo(DataTable dtResult)
        {
            List<FundSnapShotBasicInfo> _ListFund = null;
            FundSnapShotBasicInfo _InfoFund = null;
            ValueConvertor _ValueConvertor = null;

            try
            {
                //Output Info - Fund
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    // The list and converter are created only once there is at least one row,
                    // which is why a null or empty table returns null instead of an empty list.
                    _ListFund = new List<FundSnapShotBasicInfo>();
                    _ValueConvertor = new ValueConvertor();

                    foreach (DataRow _DRow in dtResult.Rows)
                    {
                        _InfoFund = new FundSnapShotBasicInfo();

                        // Each row becomes one FundSnapShotBasicInfo, in table order. The column
                        // names must match the report output exactly, because the DataRow indexer
                        // throws ArgumentException for a name the table lacks.
                        _InfoFund.FundID = _ValueConvertor.GetInt32Value(_DRow["FundID"]);
                        _InfoFund.FundName = _ValueConvertor.GetStringValue(_DRow["Fund"]);
                        _InfoFund.AMCID = _ValueConvertor.GetInt32Value(_DRow["AMCID"]);
                        _InfoFund.AMCName = _ValueConvertor.GetStringValue(_DRow["AMC"]);
                        // NAV and NAVDiff are rounded to four places before the percentage below
                        // is worked out, so the change is computed from the rounded values.
                        _InfoFund.NAV = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["NAV"]),4);
                        _InfoFund.NAVDiff = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["NAVDiff"]),4);
                        // Gives the change as a percentage of the current NAV, rounded to two
                        // places. For example, NAV 25.1234 and NAVDiff 0.1234 give 12.34 / 25.1234
                        // = 0.4912, which is stored as 0.49. A NAV of 0 does not throw here,
                        // because double division yields infinity, or NaN when NAVDiff is also 0.
                        _InfoFund.NAVChangePerc = Math.Round((_InfoFund.NAVDiff*100) / _InfoFund.NAV, 2);
                        
                        _InfoFund.BenchID = _ValueConvertor.GetInt32Value(_DRow["BencID"]);
                        _InfoFund.BenchMark = _ValueConvertor.GetStringValue(_DRow["BencName"]);

                        _InfoFund.FundManager = _ValueConvertor.GetStringValue(_DRow["FundMana"]);
                        _InfoFund.FundClass = _ValueConvertor.GetStringValue(_DRow["FundCategory"]);
                        _InfoFund.FundType = _ValueConvertor.GetStringValue(_DRow["FundType"]);
                        // Dates become display strings. In a custom format the slash stands for
                        // the current culture's date separator, so the text follows that culture.
                        _InfoFund.LaunchDate = _ValueConvertor.GetDateTimeValue(_DRow["OpenDate"]).ToString("dd/MM/yyyy");
                        _InfoFund.NFOCloseDate = _ValueConvertor.GetDateTimeValue(_DRow["CloseDate"]).ToString("dd/MM/yyyy");
                        _InfoFund.InceptionDate = _ValueConvertor.GetDateTimeValue(_DRow["InceptionDate"]).ToString("dd/MM/yyyy");
                        _InfoFund.InvestmentPlan = _ValueConvertor.GetStringValue(_DRow["FundOption"]);
                        _InfoFund.AssetSize = _ValueConvertor.GetDoubleValue(_DRow["CorpSize"]);
                        
                        // The literal text N.A. in MinimumInvestment maps to 0 before any numeric
                        // conversion is tried; any other value goes through GetDoubleValue.
                        if (_DRow["MinimumInvestment"].ToString() == "N.A.")
                        {
                            _InfoFund.MinInvestment = 0;
                        }
                        else
                        {
                            _InfoFund.MinInvestment = _ValueConvertor.GetDoubleValue(_DRow["MinimumInvestment"]);
                        }
                        // Growth plans get the text N.A. as last dividend. Every other FundOption
                        // value gets DiviAmou rounded to two places and turned back into a string,
                        // so LastDividend is text in both branches.
                        if (_DRow["FundOption"].ToString() == "Growth")
                        {
                            _InfoFund.LastDividend = "N.A.";
                        }
                        else
                        {
                            _InfoFund.LastDividend = _ValueConvertor.GetStringValue(Math.Round(_ValueConvertor.GetDecimalValue(_DRow["DiviAmou"]), 2));
                        }
                        _InfoFund.LastBonus = _ValueConvertor.GetDoubleValue(_DRow["BonuRatiFirsValu"]);

                        // The absolute returns per period are copied without rounding, unlike NAV
                        // and NAVDiff above.
                        _InfoFund.Abs1Week = _ValueConvertor.GetDoubleValue(_DRow["Abs1Week"]);
                        _InfoFund.Abs1Month = _ValueConvertor.GetDoubleValue(_DRow["Abs1Month"]);
                        _InfoFund.Abs3Month = _ValueConvertor.GetDoubleValue(_DRow["Abs3Month"]);
                        _InfoFund.Abs6Month = _ValueConvertor.GetDoubleValue(_DRow["Abs6Month"]);
                        _InfoFund.Abs1Year = _ValueConvertor.GetDoubleValue(_DRow["Abs1Year"]);
                        _InfoFund.Abs3Year = _ValueConvertor.GetDoubleValue(_DRow["Abs3Year"]);
                        _InfoFund.Abs5Year = _ValueConvertor.GetDoubleValue(_DRow["Abs5Year"]);
                        _InfoFund.AbsoInce = _ValueConvertor.GetDoubleValue(_DRow["AbsoInce"]);
                        
                        // The annualised returns use the same period set. The performance method
                        // below reads these same column names straight from the raw table, not
                        // from this list.
                        _InfoFund.Anu1Week = _ValueConvertor.GetDoubleValue(_DRow["Anu1Week"]);
                        _InfoFund.Anu1Month = _ValueConvertor.GetDoubleValue(_DRow["Anu1Month"]);
                        _InfoFund.Anu3Month = _ValueConvertor.GetDoubleValue(_DRow["Anu3Month"]);
                        _InfoFund.Anu6Month = _ValueConvertor.GetDoubleValue(_DRow["Anu6Month"]);
                        _InfoFund.Anu1Year = _ValueConvertor.GetDoubleValue(_DRow["Anu1Year"]);
                        _InfoFund.Anu3Year = _ValueConvertor.GetDoubleValue(_DRow["Anu3Year"]);
                        _InfoFund.Anu5Year = _ValueConvertor.GetDoubleValue(_DRow["Anu5Year"]);
                        _InfoFund.AnnuInce = _ValueConvertor.GetDoubleValue(_DRow["AnnuInce"]);
                        _ListFund.Add(_InfoFund);
                        // Clearing the local leaves the added object in the list, and the next
                        // pass allocates a new one, so no two entries share an instance.
                        _InfoFund = null;
                    }
                }

                return _ListFund;
            }
            catch
            {
                throw;
            }
            finally
            {
                _InfoFund = null;
                _ValueConvertor = null;
            }
        }

        /// <summary>
        /// FundSnapShot ouput NAVChart convert 
        /// </summary>
        /// <param name="dtResult">Datatable</param>
        /// <returns>List of FundSnapShotNAVChart</returns>
        public List<FundSnapShotNAVChart> FundSnapShotOutputNAVChart(DataTable dtResult)
        {
            List<FundSnapShotNAVChart> _ListNAVChart = null;
            FundSnapShotNAVChart _InfoNAVChart = null;
            ValueConvertor _ValueConvertor = null;

            try
            {
                //Output Info - NAVChart
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    _ListNAVChart = new List<FundSnapShotNAVChart>();
                    _ValueConvertor = new ValueConvertor();

                    // Each row yields one chart point holding fund, date and NAV, in the order the
                    // table holds them, with no rounding of NAV.
                    foreach (DataRow _DRow in dtResult.Rows)
                    {
                        _InfoNAVChart = new FundSnapShotNAVChart();

                        _InfoNAVChart.FundID = _ValueConvertor.GetInt32Value(_DRow["FundID"]);
                        // NAVDate stays a DateTime here, unlike the dd/MM/yyyy strings that the
                        // basic info method produces.
                        _InfoNAVChart.NAVDate = _ValueConvertor.GetDateTimeValue(_DRow["NAVDate"]);
                        _InfoNAVChart.NAV = _ValueConvertor.GetDoubleValue(_DRow["NAV"]);

                        _ListNAVChart.Add(_InfoNAVChart);
                        _InfoNAVChart = null;
                    }

                }

                return _ListNAVChart;
            }
            catch
            {
                throw;
            }
            finally
            {
                _InfoNAVChart = null;
                _ValueConvertor = null;
            }
        }

        /// <summary>
        ///  FundSnapShot ouput FundPerformance convert 
        /// </summary>
        /// <param name="dtBenchmarkTable">Benchmark Datatable</param>
        /// <param name="dtFundSnapShot">FundSnapShot Datatable</param>
        /// <param name="benchID">Benchmark ID</param>
        /// <param name="settingID">Setting ID</param>
        /// <returns>List of FundSnapShotFundPerformance</returns>
        public List<FundSnapShotFundPerformance> FundSnapShotOutputPerformance(DataTable dtBenchmarkTable, DataTable dtFundSnapShot, int benchID, string settingID)
        {
            // Builds one FundSnapShotFundPerformance per reporting period. Fund returns come from
            // the first row of the snapshot table, and benchmark returns come from the benchmark
            // row matching benchID. Only the benchmark table is checked for null or empty. The
            // snapshot table must be non-null and hold at least one row, or Rows[0] throws.
            List<FundSnapShotFundPerformance> _ListFundPerformance = null;
            FundSnapShotFundPerformance _InfoFundPerformance = null;
            ValueConvertor _ValueConvertor = null;
            DataRow[] dr = null;

            try
            {
                //Output Info - FundPerformance
                if (dtBenchmarkTable != null && dtBenchmarkTable.Rows.Count > 0)
                {
                    _ListFundPerformance = new List<FundSnapShotFundPerformance>();
                    // Select applies a filter expression built from benchID; benchID 7, for
                    // example, gives BencID=7. With no match the array is empty and each benchmark
                    // return below falls back to 0.0. When several rows match, only the first is
                    // read.
                    dr = dtBenchmarkTable.Select("BencID=" + benchID);

                    _ValueConvertor = new ValueConvertor();

                    // Any settingID other than the string "0", null included, adds the four short
                    // periods first, giving eight entries from 1 Week to Inception. A settingID of
                    // "0" yields only four: 1 Year, 3 Years, 5 Years and Inception.
                    if (settingID != "0")
                    {
                        _InfoFundPerformance = new FundSnapShotFundPerformance();
                        _InfoFundPerformance.PeriodName = "1 Week";
                        // Fund columns use the Abs and Anu prefixes of the snapshot table, while
                        // benchmark columns use Annu with shortened suffixes such as Annu1Mont.
                        // Each name must be kept in step with its own table.
                        _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs1Week"]);
                        _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu1Week"]);
                        _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu1Week"]) : 0.0;
                        _ListFundPerformance.Add(_InfoFundPerformance);
                        _InfoFundPerformance = null;

                        _InfoFundPerformance = new FundSnapShotFundPerformance();
                        _InfoFundPerformance.PeriodName = "1 Month";
                        _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs1Month"]);
                        _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu1Month"]);
                        _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu1Mont"]) : 0.0;
                        _ListFundPerformance.Add(_InfoFundPerformance);
                        _InfoFundPerformance = null;

                        _InfoFundPerformance = new FundSnapShotFundPerformance();
                        _InfoFundPerformance.PeriodName = "3 Months";
                        _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs3Month"]);
                        _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu3Month"]);
                        _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu3Mont"]) : 0.0;
                        _ListFundPerformance.Add(_InfoFundPerformance);
                        _InfoFundPerformance = null;

                        _InfoFundPerformance = new FundSnapShotFundPerformance();
                        _InfoFundPerformance.PeriodName = "6 Months";
                        _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs6Month"]);
                        _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu6Month"]);
                        _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu6Mont"]) : 0.0;
                        _ListFundPerformance.Add(_InfoFundPerformance);
                        _InfoFundPerformance = null;
                    }


                    // The long periods are added whatever the settingID, so the list is never
                    // empty once the benchmark table has rows.
                    _InfoFundPerformance = new FundSnapShotFundPerformance();
                    _InfoFundPerformance.PeriodName = "1 Year";
                    _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs1Year"]);
                    _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu1Year"]);
                    _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu1Year"]) : 0.0;
                    _ListFundPerformance.Add(_InfoFundPerformance);
                    _InfoFundPerformance = null;

                    _InfoFundPerformance = new FundSnapShotFundPerformance();
                    _InfoFundPerformance.PeriodName = "3 Years";
                    _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs3Year"]);
                    _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu3Year"]);
                    _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu3Year"]) : 0.0;
                    _ListFundPerformance.Add(_InfoFundPerformance);
                    _InfoFundPerformance = null;

                    _InfoFundPerformance = new FundSnapShotFundPerformance();
                    _InfoFundPerformance.PeriodName = "5 Years";
                    _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Abs5Year"]);
                    _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["Anu5Year"]);
                    _InfoFundPerformance.BenchmarkReturn = dr.Count() > 0 ? _ValueConvertor.GetDoubleValue(dr[0]["Annu5Year"]) : 0.0;
                    _ListFundPerformance.Add(_InfoFundPerformance);
                    _InfoFundPerformance = null;

                    _InfoFundPerformance = new FundSnapShotFundPerformance();
                    // Inception sets no BenchmarkReturn, so that field keeps whatever value the
                    // type starts with.
                    _InfoFundPerformance.PeriodName = "Inception";
                    _InfoFundPerformance.AbsoluteReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["AbsoInce"]);
                    _InfoFundPerformance.AnuliasedReturn = _ValueConvertor.GetDoubleValue(dtFundSnapShot.Rows[0]["AnnuInce"]);
                    _ListFundPerformance.Add(_InfoFundPerformance);
                    _InfoFundPerformance = null;
                }

                return _ListFundPerformance;
            }
            catch
            {
                throw;
            }
            finally
            {
                
            }
        }
        /// <summary>
        /// FundSnapShot ouput AssetAlloc convert 
        /// </summary>
        /// <param name="dtResult">Datatable</param>
        /// <returns>List of SectWiseAssetAlloc</returns>
        public List<FundSnapShotCompSectAssetAlloc> FundSnapShotSectWiseAssetAlloc(DataTable dtResult)
        {

            List<FundSnapShotCompSectAssetAlloc> _ListFundSectAssetAlloc = null;
            FundSnapShotCompSectAssetAlloc _InfoFundSectAssetAlloc = null;
            ValueConvertor _ValueConvertor = null;

            try
            {
                //Output Info - SectWiseAssetAlloc
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    _ListFundSectAssetAlloc = new List<FundSnapShotCompSectAssetAlloc>();
                    _ValueConvertor = new ValueConvertor();

                    // One entry per row, with the sector name, holding percentage and market value
                    // copied unrounded.
                    foreach (DataRow _DRow in dtResult.Rows)
                    {
                        _InfoFundSectAssetAlloc = new FundSnapShotCompSectAssetAlloc();

                        _InfoFundSectAssetAlloc.Description = _ValueConvertor.GetStringValue(_DRow["InduSect"]);
                        _InfoFundSectAssetAlloc.AllocPerc = _ValueConvertor.GetDoubleValue(_DRow["PercHold"]);
                        _InfoFundSectAssetAlloc.MarketValue = _ValueConvertor.GetDoubleValue(_DRow["MarkValu"]);

                        _ListFundSectAssetAlloc.Add(_InfoFundSectAssetAlloc);
                        _InfoFundSectAssetAlloc = null;
                    }
                }

                return _ListFundSectAssetAlloc;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// FundSnapShot ouput AssetAlloc convert 
        /// </summary>
        /// <param name="dtResult">Datatable</param>
        /// <returns>List of CompWiseAssetAlloc</returns>
        public List<FundSnapShotCompSectAssetAlloc> FundSnapShotCompWiseAssetAlloc(DataTable dtResult)
        {

            List<FundSnapShotCompSectAssetAlloc> _ListFundCompAssetAlloc = null;
            FundSnapShotCompSectAssetAlloc _InfoFundCompAssetAlloc = null;
            ValueConvertor _ValueConvertor = null;

            try
            {
                //Output Info - CompWiseAssetAlloc
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    _ListFundCompAssetAlloc = new List<FundSnapShotCompSectAssetAlloc>();
                    _ValueConvertor = new ValueConvertor();

                    // Fills the same FundSnapShotCompSectAssetAlloc type as the sector method,
                    // using the company short name and the holding percentage. MarketValue is not
                    // set here, so it keeps the type's initial value.
                    foreach (DataRow _DRow in dtResult.Rows)
                    {
                        _InfoFundCompAssetAlloc = new FundSnapShotCompSectAssetAlloc();

                        _InfoFundCompAssetAlloc.Description = _ValueConvertor.GetStringValue(_DRow["CompShorName"]);
                        _InfoFundCompAssetAlloc.AllocPerc = _ValueConvertor.GetDoubleValue(_DRow["PercHold"]);

                        _ListFundCompAssetAlloc.Add(_InfoFundCompAssetAlloc);
                        _InfoFundCompAssetAlloc = null;
                    }
                }

                return _ListFundCompAssetAlloc;
            }
            catch
            {
                throw;
            }
        }
    }
}
