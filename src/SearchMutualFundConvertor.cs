/*
 * Turns fund search criteria into database parameters and maps the matching rows to
 * SearchMutualFundInfo objects. The input method assembles a text filter from whichever criteria
 * are set, joining them with AND, and passes it with paging values. The output method reads the
 * lookup ID, AMC and description columns for every row. It reads scheme name, unique number and
 * distributor ID only when the result table has all three of those columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class SearchMutualFundConvertor
    {
        public DBParameters SearchMutualFundInputToParameters(SearchMutualFundInputInfo inputInfo)
        {
            DBParameters inputParameters = null;
            string where = "";
            try
            {
                // Criteria are appended in a fixed order: AMC, fund class, then scheme. Each later
                // one gets an " AND " prefix only if the filter is already non-empty, so AMCID 3
                // with FundClassID 2 gives "AMCID=3 AND FundClassID=2".
                if (inputInfo.AMCID > 0)
                {
                    where = "AMCID=" + inputInfo.AMCID.ToString();
                }
                // AMCID counts only when positive, while any non-zero FundClassID, including a
                // negative one, is added.
                if (inputInfo.FundClassID != 0)
                {
                    where += string.IsNullOrEmpty(where) ? "FundClassID=" + inputInfo.FundClassID.ToString() : " AND FundClassID=" + inputInfo.FundClassID.ToString();
                }
                if (!string.IsNullOrEmpty(inputInfo.Scheme))
                {
                    // Each single quote in the scheme text becomes four quotes, matching the
                    // doubled quotes around the like pattern. For example, Kid's yields [Fund
                    // Short Name] like ''%Kid''''s%''.
                    string scheme = inputInfo.Scheme.Replace("'", "''''");
                    where += string.IsNullOrEmpty(where) ? "[Fund Short Name] like ''%" + scheme + "%''" : " AND [Fund Short Name] like ''%" + scheme + "%''";
                }
                inputParameters = new DBParameters();
                inputParameters.Add(new DBParameter("CurrentPage", inputInfo.CurrentPage));
                inputParameters.Add(new DBParameter("TotalSize", inputInfo.PageSize));
                // Period and ISPaging are fixed at 0 regardless of the input.
                inputParameters.Add(new DBParameter("Period", 0));
                inputParameters.Add(new DBParameter("ISPaging", 0));
                inputParameters.Add(new DBParameter("Where", where));
                inputParameters.Add(new DBParameter("IsMobile", inputInfo.ISMobileApp));
                return inputParameters;
            }
            catch
            {
                throw;
            }
        }
        public List<SearchMutualFundInfo> SearchMutualFundOutput(DataTable dtResult)
        {
            List<SearchMutualFundInfo> objSearchMutualFundInfo = null;
            SearchMutualFundInfo searchMutualFundInfo = null;
            ValueConvertor valConv = null;
            try
            {
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    valConv = new ValueConvertor();
                    objSearchMutualFundInfo = new List<SearchMutualFundInfo>();
                    foreach (DataRow dr in dtResult.Rows)
                    {
                        searchMutualFundInfo = new SearchMutualFundInfo();
                        // The three optional columns are read only when all are present; otherwise
                        // those properties keep their defaults.
                        if (dr.Table.Columns.Contains("SchemeName") && dr.Table.Columns.Contains("UniqueNo") && dr.Table.Columns.Contains("DistId"))
                        {
                            searchMutualFundInfo.FundFullName = valConv.GetStringValue(dr["SchemeName"]);
                            searchMutualFundInfo.UniqueNo = valConv.GetStringValue(dr["UniqueNo"]);
                            searchMutualFundInfo.DistID = valConv.GetInt32Value(dr["DistId"]);
                        }
                        searchMutualFundInfo.FundID = valConv.GetInt32Value(dr["LookUpID"]);
                        // FundName joins the AMC and the description with a space, so "Alpha" and
                        // "Equity Growth" give "Alpha Equity Growth".
                        searchMutualFundInfo.FundName = valConv.GetStringValue(dr["AMC"]) + " " +  valConv.GetStringValue(dr["LookUpDescription"]);

                        objSearchMutualFundInfo.Add(searchMutualFundInfo);
                        searchMutualFundInfo = null;
                    }
                }
                return objSearchMutualFundInfo;
            }
            catch
            {
                throw;
            }
        }
    }
}
