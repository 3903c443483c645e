/*
 * Prepares the request parameters for an asset allocation report and converts its company-wise and
 * sector-wise result tables into lists of AssetAllocationInfo. AssetAllocInputToParameters is used
 * before the report runs, and the two output methods then read their result tables independently.
 * Both output methods follow one pattern: strip apostrophes from the description, read PERCHOLD as
 * a decimal percentage, and return null when there are no rows.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class AssetAllocationConvertor
    {
        #region AssetAllocationConvertor 
        //Function to Convert AssetAllocationInputInfo To ProcessParameters
        public ProcessParameters AssetAllocInputToParameters(AssetAllocationInputInfo inputInfo)
        {
            ProcessParameters inputParms = null;
            DataTable ResultDataTable = null;

            try
            {
                ResultDataTable = new DataTable();

                // The ID column's name tells the report which kind of ID it holds: GrouID when
                // IsGroupWise is true, otherwise MembID. In either case the single value is
                // GroupMembID.
                if (inputInfo.IsGroupWise == true)
                {
                    ResultDataTable.Columns.Add("GrouID");

                    DataRow toInsert = ResultDataTable.NewRow();
                    toInsert["GrouID"] = inputInfo.GroupMembID;
                    ResultDataTable.Rows.Add(toInsert);
                }
                else
                {
                    ResultDataTable.Columns.Add("MembID");

                    DataRow toInsert = ResultDataTable.NewRow();
                    toInsert["MembID"] = inputInfo.GroupMembID;
                    ResultDataTable.Rows.Add(toInsert);
                }

                inputParms = new ProcessParameters();
                inputParms.Add(new ProcessParameter("TempCustomers", ResultDataTable.DefaultView));
                // The cutoff is always the current local date, formatted as day, abbreviated month
                // name and four-digit year. Both the month name and the separator depend on the
                // current culture.
                inputParms.Add(new ProcessParameter("TransactionsUptoDate", DateTime.Now.ToString("dd/MMM/yyyy")));
                // ShowTop, graphs and PageBreak are fixed values, and graphs and PageBreak are
                // sent as strings rather than Booleans.
                inputParms.Add(new ProcessParameter("ShowTop", 1500));
                inputParms.Add(new ProcessParameter("graphs", "false"));
                inputParms.Add(new ProcessParameter("PageBreak", "Yes"));
                inputParms.Add(new ProcessParameter("groupWise", inputInfo.IsGroupWise));

                inputParms.Add(new ProcessParameter("FundCateID", inputInfo.FundCateID));
                inputParms.Add(new ProcessParameter("AssetAllocationType", inputInfo.AssetAllocationType));

                return inputParms;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing the local does not release the table, because the returned parameters
                // still hold its DefaultView.
                ResultDataTable = null;
            }
        }

        public List<AssetAllocationInfo> AssetAllocationCompanyWiseOutput(DataTable dtAssetAlloc)
        {
            List<AssetAllocationInfo> resultList = null;
            AssetAllocationInfo assetAllocInfo = null;
            ValueConvertor valConvertor = null;
            
            try
            {
                // Null or empty input returns null rather than an empty list.
                if (dtAssetAlloc != null && dtAssetAlloc.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();
                    resultList = new List<AssetAllocationInfo>();

                    foreach (DataRow drow in dtAssetAlloc.Rows)
                    {
                        assetAllocInfo = new AssetAllocationInfo();
                        string StringValue = valConvertor.GetStringValue(drow["CompName"]);
                        // Every apostrophe is removed, so a name such as A'B becomes AB.
                        StringValue = StringValue.Replace("'", "");

                        assetAllocInfo.Description = StringValue;
                        // AllocPerc is taken as stored; nothing here checks that the percentages
                        // add up to 100.
                        assetAllocInfo.AllocPerc = valConvertor.GetDecimalValue(drow["PERCHOLD"]);
                        
                        resultList.Add(assetAllocInfo);
                        assetAllocInfo = null;
                    }
                }

                return resultList;
            }
            catch
            {
                throw;
            }
            finally
            {
                assetAllocInfo = null;
                valConvertor = null;
            }
        }

        // Function to hold SectorWiseAsset allocations.
        public List<AssetAllocationInfo> AssetAllocationSectorWiseOutput(DataTable dtAssetAlloc)
        {
            List<AssetAllocationInfo> resultList = null;
            AssetAllocationInfo assetAllocInfo = null;
            ValueConvertor valConvertor = null;
            
            try
            {
                if (dtAssetAlloc != null && dtAssetAlloc.Rows.Count > 0)
                {
                    valConvertor = new ValueConvertor();
                    resultList = new List<AssetAllocationInfo>();

                    foreach (DataRow drow in dtAssetAlloc.Rows)
                    {
                        assetAllocInfo = new AssetAllocationInfo();
                        // The description comes from the Sector column instead of CompName and
                        // gets the same apostrophe stripping.
                        string StringValue = valConvertor.GetStringValue(drow["Sector"]);
                        StringValue = StringValue.Replace("'", "");

                        assetAllocInfo.Description = StringValue;
                        assetAllocInfo.AllocPerc = valConvertor.GetDecimalValue(drow["PERCHOLD"]);
                        // Math.Round on a decimal rounds to a whole number using banker's
                        // rounding, so 12.5 becomes 12 and 13.5 becomes 14.
                        assetAllocInfo.MarketValue = Math.Round(valConvertor.GetDecimalValue(drow["MarketValue"]));

                        resultList.Add(assetAllocInfo);
                        assetAllocInfo = null;
                    }
                }

                return resultList;
            }
            catch
            {
                throw;
            }
            finally
            {
                assetAllocInfo = null;
                valConvertor = null;
            }
        }
        #endregion AssetAllocationConvertor
    }
}
