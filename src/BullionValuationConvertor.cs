/*
 * Turns a bullion valuation request into report parameters, and turns the report's result table
 * back into one BullionValuationInfo per row. On the input side the member ID goes into a one-row,
 * one-column table, which is passed as a DataView together with the filter type. On the output
 * side each column is read through a ValueConvertor. The balance figures are then derived from
 * values already read, so those lines must stay after the reads they use.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using System;
using System.Collections.Generic;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class BullionValuationConvertor
    {
        public ProcessParameters BullionValuationInputToParameters(BullionValuationInputInfo inputInfo)
        {
            ProcessParameters parameters = null;
            DataTable dt = null;
            try
            {
                // The column is added without a type, so it defaults to string and the member ID
                // is stored as text. Its single row carries the one ID that the report filters on.
                dt = new DataTable();
                dt.Columns.Add("LookUpID");

                DataRow r = dt.NewRow();
                r["LookUpID"] = inputInfo.MembID;
                dt.Rows.Add(r);

                parameters = new ProcessParameters();
                parameters.Add(new ProcessParameter("TempCustomers", dt.DefaultView));
                parameters.Add(new ProcessParameter("FilterType", inputInfo.FilterType));
                return parameters;
            }
            catch
            {
                // The bare rethrow keeps the original exception and stack trace; nothing is
                // wrapped or swallowed.
                throw;
            }
        }
        public List<BullionValuationInfo> BullionValOutput(DataTable dtOutputData)
        {
            List<BullionValuationInfo> lstBullionVal = null;
            BullionValuationInfo objBullionVal = null;
            ValueConvertor convertor = null;
            try
            {
                // A null or empty table skips the loop, and the method returns null rather than an
                // empty list, so callers must check for null.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    convertor = new ValueConvertor();
                    lstBullionVal = new List<BullionValuationInfo>();
                    foreach (DataRow r in dtOutputData.Rows)
                    {
                        objBullionVal = new BullionValuationInfo();

                        // Every column named here must exist, because indexing a DataRow by an
                        // unknown column name throws. The member ID and investor name come from
                        // the AccoID and AccoName columns.
                        objBullionVal.BullionID = convertor.GetInt32Value(r["BullionID"]);
                        objBullionVal.MembID = convertor.GetInt32Value(r["AccoID"]);
                        objBullionVal.Investor = convertor.GetStringValue(r["AccoName"]);
                        objBullionVal.Purity = convertor.GetStringValue(r["Purity"]);
                        objBullionVal.Type = convertor.GetStringValue(r["Type"]);
                        objBullionVal.HeldQty = convertor.GetDoubleValue(r["HeldQty"]);
                        objBullionVal.MarketValue = convertor.GetDoubleValue(r["MarketValue"]);
                        objBullionVal.TotalSoldCost = convertor.GetDoubleValue(r["TotalSoldCoast"]);
                        // AbsRet is rounded as decimal to 2 places before conversion, so 12.345
                        // becomes 12.34 under banker's rounding. A DBNull AbsRet gives 0.
                        objBullionVal.AbsRet = convertor.GetDoubleValue(Math.Round(convertor.GetDecimalValue(r["AbsRet"]), 2));

                        // In a custom format string the slashes are replaced by the current
                        // culture's date separator, so the text can differ between cultures.
                        objBullionVal.PurchaseDate = convertor.GetDateTimeValue(r["PurcDate"]).ToString("dd/MM/yyyy");
                        objBullionVal.Vendor = convertor.GetStringValue(r["Vendor"]);
                        objBullionVal.PurchaseQty = convertor.GetDoubleValue(r["PurcQty"]);
                        objBullionVal.CurrentRate = convertor.GetDoubleValue(r["CurrentRate"]);
                        objBullionVal.OtherPurcCost = convertor.GetDoubleValue(r["OtherPurcCost"]);
                        objBullionVal.GrouID = convertor.GetInt32Value(r["GrouID"]);
                        objBullionVal.GrouCode = convertor.GetStringValue(r["GrouCode"]);
                        objBullionVal.TotalPurchCost = convertor.GetDoubleValue(r["TotalPurcCost"]);
                        objBullionVal.PurcCostPerGram = convertor.GetDoubleValue(r["PurcCostPerGram"]);
                        // Other purchase cost is shared by held quantity over purchase quantity.
                        // When purchase quantity is zero the double division yields infinity or
                        // NaN instead of throwing.
                        objBullionVal.BalanceOtherCost = objBullionVal.OtherPurcCost / objBullionVal.PurchaseQty * objBullionVal.HeldQty;
                        // Balance cost is the held quantity times the per-gram cost, plus the
                        // balance of other cost, rounded to two places. With HeldQty 10, PurcQty
                        // 20, OtherPurcCost 50 and PurcCostPerGram 5, BalanceOtherCost is 25 and
                        // the result is 10 × 5 + 25 = 75.
                        objBullionVal.BalanceTotalCost = Math.Round(objBullionVal.HeldQty * objBullionVal.PurcCostPerGram + objBullionVal.BalanceOtherCost, 2);
                        lstBullionVal.Add(objBullionVal);
                        objBullionVal = null;
                    }
                }
                return lstBullionVal;
            }
            catch
            {
                throw;
            }
        }
    }
}
