/*
 * Prepares the parameter set for a gain and loss report on a customer or group, and maps the
 * report's result rows into GainLossInfo objects. The input method wraps the member or group ID in
 * a one-row lookup table, adds the current time and the NAV cut-off date as strings, and fixes the
 * calculation switches. The output method rounds money amounts to whole units and returns to two
 * places, strips apostrophes from fund names and masks folio numbers on request. It returns null
 * for a null or empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM
{
   public class GainLossConvertor
    {
       /// <summary>
       /// GainLoss Parameters Convert
       /// </summary>
       /// <param name="inputInfo">GainLossInputInfo</param>
       /// <returns>ProcessParameters</returns>
       public ProcessParameters GainLossInputToParameters(GainLossInputInfo inputInfo,DateTime NAVUptoDate,string SetValue="")
       {
           ProcessParameters _PParam = null;
           DataTable _DTParam = null;
           try
           {
               _DTParam = new DataTable();
               // Columns.Add with only a name creates a String column, so GroupMembID is stored as
               // text in the lookup table.
               _DTParam.Columns.Add("LookUpID");

               DataRow _DRow = _DTParam.NewRow();
               _DRow["LookUpID"] = inputInfo.GroupMembID;
               _DTParam.Rows.Add(_DRow);

               _PParam = new ProcessParameters();
               _PParam.Add(new ProcessParameter("TempCustomers", _DTParam.DefaultView));
               _PParam.Add(new ProcessParameter("callByMail", inputInfo.IsGroupWise)); /* For Customer and Group wise report particular parameter is set.*/
               _PParam.Add(new ProcessParameter("ChangFromPrev", 1)); /* Compare if there is any transaction or adjustment on that period.*/
               _PParam.Add(new ProcessParameter("CalculateXIRR", true));
               _PParam.Add(new ProcessParameter("tranPeriodCheck", true)); /* Check if there is any transaction on that period.*/
               // The transaction cut-off is the moment of the call. The dd/MMM/yyyy format writes
               // the month as an abbreviated name taken from the current culture.
               _PParam.Add(new ProcessParameter("TranDateUpTo", DateTime.Now.ToString("dd/MMM/yyyy")));
               _PParam.Add(new ProcessParameter("NavDateUpTo", NAVUptoDate.ToString("dd/MMM/yyyy")));
               _PParam.Add(new ProcessParameter("IsNotRedeemed", true)); /* Current Holdings */
               // Comparing the two dates as dd/MM/yyyy strings ignores the time of day. Any
               // NAVUptoDate on today's calendar date sends NavUpTo false, and every other date
               // sends true.
               if (NAVUptoDate.ToString("dd/MM/yyyy").Equals(DateTime.Now.ToString("dd/MM/yyyy")))
               {
                   _PParam.Add(new ProcessParameter("NavUpTo", false));/* Checks if historical NAV. */
               }
               else
               {
                   _PParam.Add(new ProcessParameter("NavUpTo", true));
               }
               
               // A FundCateID outside 1 to 3 leaves the FundCateID parameter out of the set
               // entirely, instead of sending it with some other value.
               if (inputInfo.FundCateID == 1 || inputInfo.FundCateID == 2 || inputInfo.FundCateID == 3)
               {
                   _PParam.Add(new ProcessParameter("FundCateID", inputInfo.FundCateID));/* Select Category Equity/ Debt/ Balanced */
               }
               _PParam.Add(new ProcessParameter("CalculateAverageCostOnFIFOBasis", true));
               _PParam.Add(new ProcessParameter("CalculateGainLossOnCostAmount", true));
               // The branch, sale channel and distributor entries are added with explicit null
               // values rather than left out.
               _PParam.Add(new ProcessParameter("TempBranches", null));
               _PParam.Add(new ProcessParameter("TempSaleChannels", null));
               _PParam.Add(new ProcessParameter("TempDistributor", null));
               // SetValue is the empty string when the caller leaves it out.
               _PParam.Add(new ProcessParameter("ShowPartialFolioNo", SetValue));
             
               return _PParam;
           }
           catch
           {
               throw;
           }
           finally
           {
               _DTParam = null;
           }
       }
       /// <summary>
       /// Maps each result row to one GainLossInfo, in table order. The MaskFoilo argument decides
       /// what text FolioNumber gets.
       /// </summary>
       public List<GainLossInfo> GainLossOutput(DataTable dtGainLossData, string MaskFoilo)
       {
           List<GainLossInfo> _ListGainLoss = null;
           GainLossInfo _InfoGainLoss = null;
           ValueConvertor _ValueConvertor = null;
           try
           {
               if (dtGainLossData != null && dtGainLossData.Rows.Count > 0)
               {
                   _ValueConvertor = new ValueConvertor();
                   _ListGainLoss = new List<GainLossInfo>();
                   foreach (DataRow _DRow in dtGainLossData.Rows)
                   {
                       _InfoGainLoss = new GainLossInfo();

                       _InfoGainLoss.MembID = _ValueConvertor.GetInt32Value(_DRow["MembID"]);
                       _InfoGainLoss.FoliID = _ValueConvertor.GetInt32Value(_DRow["FoliID"]);
                       _InfoGainLoss.FundID = _ValueConvertor.GetInt32Value(_DRow["FundID"]);
                       _InfoGainLoss.AMCID = _ValueConvertor.GetInt32Value(_DRow["AMCID"]);
                       string _Fund = _ValueConvertor.GetStringValue(_DRow["Fund"]);
                       // Removes every apostrophe from the fund name, so a name containing it's
                       // becomes its.
                       _Fund = _Fund.Replace("'", "");
                       _InfoGainLoss.FundName = _Fund;
                       _InfoGainLoss.Investor = _ValueConvertor.GetStringValue(_DRow["ShorName"]);
                       // Math.Round with no digit count rounds to a whole number and sends exact
                       // midpoints to the even neighbour, so 1234.5 becomes 1234 and 1235.5
                       // becomes 1236.
                       _InfoGainLoss.NettGainLoss = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["NettGainLoss"]));

                       string _FolioNumb = _ValueConvertor.GetStringValue(_DRow["FoliNumb"]);
                       string _FoliNo="";
                       // Only the flag "1" fills FolioNumber. A folio longer than four characters
                       // keeps its last four behind four asterisks, so 12345678 becomes ****5678,
                       // and a folio of four or fewer characters is shown whole. Any other flag
                       // leaves FolioNumber as the empty string.
                       if (MaskFoilo == "1")
                       {
                           if (_FolioNumb.Length > 4)
                           {
                               _FolioNumb = _FolioNumb.Substring(_FolioNumb.Length - 4);
                               _FoliNo = "****" + _FolioNumb;
                           }
                           else
                               _FoliNo = _FolioNumb;
                       }
                       _InfoGainLoss.FolioNumber = _FoliNo;
                       _InfoGainLoss.InvSince = _ValueConvertor.GetDateTimeValue(_DRow["InvestedSince"]).ToString("dd/MM/yyyy");
                       _InfoGainLoss.Investments = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["AmountInvested"]));
                       _InfoGainLoss.Redemptions = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["AmountRealized"]));
                       _InfoGainLoss.MarketValue = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["MarketValue"]));
                       _InfoGainLoss.AbsRet = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["AbsRet"]),2);
                       _InfoGainLoss.XIRR = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["XIRR"]),2);
                       _InfoGainLoss.Dividend =Math.Round(_ValueConvertor.GetDoubleValue(_DRow["Dividend"]),2);
                       
                       // Realized and unrealized gains round to whole units, like NettGainLoss,
                       // while AbsRet, XIRR and Dividend keep two places.
                       _InfoGainLoss.RealizedGainLoss = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["RealizedGain"]),0);
                       _InfoGainLoss.UnrealizedGainLoss = Math.Round(_ValueConvertor.GetDoubleValue(_DRow["UnrealizedGain"]),0);
                       _ListGainLoss.Add(_InfoGainLoss);
                   }
               }
               return _ListGainLoss;
           }
           catch
           {
               throw;
           }
       }
    }
}
