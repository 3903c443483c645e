/*
 * Translates a portfolio-management valuation request into the named ProcessParameters that a
 * report process reads, and turns that process's result table back into a list of PMSInfo objects.
 * The input side wraps one lookup ID in a one-column table, passed as a DataView, next to the raw
 * member and group IDs and the current date as the cutoff. The output side maps each result row by
 * column name through a ValueConvertor. The two methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using Bralerio.Shared;
using Bralerio.Shared.Report;
using Bralerio.AppServices.Info.VMGold.WM;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
    public class PMSValConvertor
    {
        public ProcessParameters PMSValuationInputToParameters(PMSInputInfo inputInfo)
        {
            ProcessParameters inputParameters = null;
            DataTable dtInputData = null;
            try
            {
                dtInputData = new DataTable();
                dtInputData.Columns.Add("LookUpID");
                DataRow dr = dtInputData.NewRow();
                // A zero MembID selects the group ID as the lookup key. For example, MembID 0 with
                // GrouID 57 gives LookUpID 57, while MembID 12 gives 12 whatever the group is.
                dr["LookUpID"] = inputInfo.MembID == 0 ? inputInfo.GrouID : inputInfo.MembID;
                dtInputData.Rows.Add(dr);
                inputParameters = new ProcessParameters();
                inputParameters.Add(new ProcessParameter("TempCustomers", dtInputData.DefaultView));
                inputParameters.Add(new ProcessParameter("MembID", inputInfo.MembID));
                inputParameters.Add(new ProcessParameter("GrouID", inputInfo.GrouID));
                // The cutoff is the current date as text with an abbreviated month name. Both the
                // month abbreviation and the date separator depend on the current thread culture.
                inputParameters.Add(new ProcessParameter("transactionUptoDate", DateTime.Today.ToString("dd/MMM/yyyy")));
                return inputParameters;
            }
            catch
            {
                throw;
            }
        }
        public List<PMSInfo> PMSValOutput(DataTable dtOutputData)
        {
            List<PMSInfo> lstPms = null;
            PMSInfo pmsInfo = null;
            ValueConvertor valConv = null;
            try
            {
                // A null or row-less table returns null rather than an empty list, so callers must
                // check for null.
                if (dtOutputData != null && dtOutputData.Rows.Count > 0)
                {
                    valConv = new ValueConvertor();
                    lstPms = new List<PMSInfo>();
                    foreach (DataRow dr in dtOutputData.Rows)
                    {
                        pmsInfo = new PMSInfo();
                        pmsInfo.AssetName = valConv.GetStringValue(dr["AssetName"]);
                        pmsInfo.MembID = valConv.GetInt32Value(dr["MembID"]);
                        pmsInfo.Units = valConv.GetDoubleValue(dr["Units"]);
                        pmsInfo.AVGCost = valConv.GetDoubleValue(dr["AVGCost"]);
                        pmsInfo.CurrentPrice = valConv.GetDoubleValue(dr["CurrentPrice"]);
                        pmsInfo.MarketValue = valConv.GetDoubleValue(dr["MarketValue"]);
                        // AbsReturn is read as a decimal and rounded to two places before it
                        // becomes a double, so 12.3456 becomes 12.35. Decimal Math.Round defaults
                        // to banker's rounding, so 1.125 becomes 1.12.
                        pmsInfo.AbsReturn = valConv.GetDoubleValue(Math.Round(valConv.GetDecimalValue(dr["AbsReturn"]), 2));
                        // The source column is XIRR while the target property is XIIR, so renaming
                        // either one breaks this mapping.
                        pmsInfo.XIIR = valConv.GetDoubleValue(dr["XIRR"]);
                        pmsInfo.ShorName = valConv.GetStringValue(dr["ShorName"]);
                        // GrouID is kept as a string here, while MembID above is converted to an
                        // integer.
                        pmsInfo.GrouID = valConv.GetStringValue(dr["GrouID"]);
                        pmsInfo.CostPrice = valConv.GetDoubleValue(dr["CostPrice"]);
                        pmsInfo.SellingPrice = valConv.GetDoubleValue(dr["SellingPrice"]);
                        lstPms.Add(pmsInfo);
                        pmsInfo = null;
                    }
                }
                return lstPms;
            }
            catch
            {
                throw;
            }
        }
    }
}
