/*
 * Converts a table of recent reversal transactions into a RecentReversalOutputInfo whose list
 * holds one RecentReversalInfo per row. It returns an output object even when the table is null or
 * empty. In that case it does not assign the GetReversalData list.
 */
using Bralerio.AppServices.Info.VMGold.WM;
using System.Collections.Generic;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
   public class RecentReversalConertor
    {
        #region Public Methods
        public RecentReversalOutputInfo ReversalOutput(System.Data.DataTable dtReversalData)
        {
            List<RecentReversalInfo> lstRecentReversalInfo = null;
            RecentReversalInfo recentRInfo = null;
            ValueConvertor valConverter = null;
            // The object is created before the try block, so it is returned whether or not any
            // rows exist.
            RecentReversalOutputInfo outputInfo = new RecentReversalOutputInfo();

            try
            {
                if (dtReversalData != null && dtReversalData.Rows.Count > 0)
                {
                    valConverter = new ValueConvertor();
                    lstRecentReversalInfo = new List<RecentReversalInfo>();
                    foreach (System.Data.DataRow dr in dtReversalData.Rows)
                    {
                        recentRInfo = new RecentReversalInfo();
                        recentRInfo.InvestorName = valConverter.GetStringValue(dr["Investor"]);
                        recentRInfo.FundFullName = valConverter.GetStringValue(dr["FundFullName"]);
                        recentRInfo.Amount = valConverter.GetDoubleValue(dr["Amount"]);
                        // Date stays a DateTime here rather than becoming a formatted string.
                        recentRInfo.Date = valConverter.GetDateTimeValue(dr["Date"]);
                        recentRInfo.FundDec= valConverter.GetStringValue(dr["FundCateDesc"]);
                        recentRInfo.membid = valConverter.GetInt32Value(dr["MembID"]);
                        recentRInfo.grouid = valConverter.GetInt32Value(dr["GrouID"]);
                        recentRInfo.TranTypeDesc = valConverter.GetStringValue(dr["TranTypeDesc"]);
                        // TranTypeID is read as a string, not as an integer.
                        recentRInfo.TransactionType = valConverter.GetStringValue(dr["TranTypeID"]);
                        lstRecentReversalInfo.Add(recentRInfo);
                        recentRInfo = null;
                    }
                    outputInfo.GetReversalData = lstRecentReversalInfo;
                }
                return outputInfo;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing these locals does not affect the returned object or the list it already
                // references.
                recentRInfo = null;
                valConverter = null;
            }
        }
        #endregion
    }
}
