/*
 * Turns asset allocation result tables into summary and detail objects, one object per row. Each
 * method builds an outer object of the same type whose list property collects one new instance per
 * DataRow, with named columns copied through ValueConvertor. The outer object's own fields are
 * left at their defaults and only carry the list. Amount columns such as the AUM values, Total and
 * Units are kept as strings, not numbers.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using System;
using System.Collections.Generic;
using System.Data;


namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class AssetAllocationConverter
    {
        /// <summary>
        /// Convert From DataTable to NewAssetAllocationSummaryOutputInfo
        /// </summary>
        /// <param name="AssetSummeryDeta">DataTable AssetSummeryDeta</param>
        /// <returns></returns>
        public NewAssetAllocationSummaryOutputInfo GetAssetAllocationSummaryOutput(DataTable AssetSummeryDeta)
        {
            NewAssetAllocationSummaryOutputInfo ResultList = null;
            NewAssetAllocationSummaryOutputInfo getAssetAllocationSummaryOutputInfo = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                // Unlike the other converters, a table with no rows still returns the wrapper with
                // an empty list. A null table throws NullReferenceException when Rows is read.
                ResultList = new NewAssetAllocationSummaryOutputInfo();
                ResultList.lstNewAssetAllocationSummaryOutputInfo = new List<NewAssetAllocationSummaryOutputInfo>();
                objValueConvertor = new ValueConvertor();

                // Rows are added in table order, so the list keeps the order the query returned.
                foreach (DataRow AssetSummeryInfo in AssetSummeryDeta.Rows)
                {
                    getAssetAllocationSummaryOutputInfo = new NewAssetAllocationSummaryOutputInfo();

                    getAssetAllocationSummaryOutputInfo.MembID = objValueConvertor.GetInt32Value(AssetSummeryInfo["MembID"]);
                    getAssetAllocationSummaryOutputInfo.FullName = objValueConvertor.GetStringValue(AssetSummeryInfo["FullName"]);
                    // Each amount is stored as the text GetStringValue returns. Nothing here
                    // checks that the three AUM figures add up to Total.
                    getAssetAllocationSummaryOutputInfo.EquityAUM = objValueConvertor.GetStringValue(AssetSummeryInfo["EquityAUM"]); 
                    getAssetAllocationSummaryOutputInfo.DebitAUM = objValueConvertor.GetStringValue(AssetSummeryInfo["DebitAUM"]);
                    getAssetAllocationSummaryOutputInfo.HybridAUM = objValueConvertor.GetStringValue(AssetSummeryInfo["HybridAUM"]);
                    getAssetAllocationSummaryOutputInfo.Total = objValueConvertor.GetStringValue(AssetSummeryInfo["Total"]);

                    ResultList.lstNewAssetAllocationSummaryOutputInfo.Add(getAssetAllocationSummaryOutputInfo);
                }
            }
            catch
            {
                throw;
            }

            return ResultList;
        }

        /// <summary>
        /// Convert From DataTable to NewAssetAllocationDetailsOutputInfo
        /// </summary>
        /// <param name="AssetSummeryDeta">DataTable AssetSummeryDeta</param>
        /// <returns></returns>
        public NewAssetAllocationDetailsOutputInfo GetAssetAllocationDetailsOutput(DataTable AssetSummeryDeta)
        {
            NewAssetAllocationDetailsOutputInfo ResultList = null;
            NewAssetAllocationDetailsOutputInfo getAssetAllocationDetailsOutputInfo = null;
            ValueConvertor objValueConvertor = null;

            try
            {
                // Follows the same shape as the summary method: the outer object only carries the
                // list, and an empty table yields an empty list.
                ResultList = new NewAssetAllocationDetailsOutputInfo();
                ResultList.lstNewAssetAllocationDetailsOutputInfo = new List<NewAssetAllocationDetailsOutputInfo>();
                objValueConvertor = new ValueConvertor();

                foreach (DataRow AssetSummeryInfo in AssetSummeryDeta.Rows)
                {
                    // MembID and FundCateID are the only integer fields; every other column,
                    // including Units and AUM, is stored as a string. Each named column must
                    // exist, or the indexer throws ArgumentException.
                    getAssetAllocationDetailsOutputInfo = new NewAssetAllocationDetailsOutputInfo()
                    {
                        MembID = objValueConvertor.GetInt32Value(AssetSummeryInfo["MembID"]),
                        FullName = objValueConvertor.GetStringValue(AssetSummeryInfo["FullName"]),
                        FundCateID = objValueConvertor.GetInt32Value(AssetSummeryInfo["FundCateID"]),
                        FundCateDesc = objValueConvertor.GetStringValue(AssetSummeryInfo["FundCateDesc"]),
                        FundClasDesc = objValueConvertor.GetStringValue(AssetSummeryInfo["FundClasDesc"]),
                        FundFullName = objValueConvertor.GetStringValue(AssetSummeryInfo["FundFullName"]),
                        Units = objValueConvertor.GetStringValue(AssetSummeryInfo["Units"]),
                        AUM = objValueConvertor.GetStringValue(AssetSummeryInfo["AUM"])
                    };

                    ResultList.lstNewAssetAllocationDetailsOutputInfo.Add(getAssetAllocationDetailsOutputInfo);
                }
            }
            catch
            {
                throw;
            }

            return ResultList;
        }
    }
}
