/*
 * Runs three convertors on hand-built inputs and prints what each returns, one request after
 * another. A HomeInputInfo is turned into report parameters by HomeConvertor. A DataTable of asset
 * rows then goes back through the same HomeConvertor instance and comes out as HomeItemInfo
 * objects. A gains table and a SIP status table go through new GainLossConvertor and BSEConvertor
 * instances. The steps share only that one HomeConvertor, so their order sets nothing but the
 * order of the printed lines.
 */
using System;
using System.Data;
using Bralerio.AppServices.Info.VMGold.WM;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.WM.Example
{
    /// <summary>
    /// Does the service's part for three requests: builds the tables the service would get back
    /// from its reports, runs the convertors on them and prints what the app would receive.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // One instance serves both the parameter step and the asset output step below.
            HomeConvertor home = new HomeConvertor();
            // IsGroupWise is false while both MembID and GroupID are set, so the printed
            // parameters show which id the convertor passes for a request that is not group-wise.
            HomeInputInfo homeInput = new HomeInputInfo { IsGroupWise = false, MembID = 12, GroupID = 3 };
            foreach (ProcessParameter parameter in home.HomeInputToParameters(homeInput, "WMGold"))
            {
                Console.WriteLine("Home parameter " + parameter.Name + " = " + parameter.Value);
            }

            // The columns get explicit types: AssetClassID is int, while AsOn and Amount are
            // strings, so the Amount text has to become the double that HomeItemInfo.Amount holds.
            DataTable assets = new DataTable();
            assets.Columns.Add("AssetClassID", typeof(int));
            assets.Columns.Add("AssetClassDesc", typeof(string));
            assets.Columns.Add("AsOn", typeof(string));
            assets.Columns.Add("Amount", typeof(string));
            assets.Rows.Add(1, "Equity", "14/12/2026", "152340.5");
            // The Debt row has an empty Amount string, so its printed line shows what HomeOutput
            // does with a blank amount.
            assets.Rows.Add(2, "Debt", "14/12/2026", "");
            assets.Rows.Add(3, "Gold", "14/12/2026", "48211.5");
            foreach (HomeItemInfo item in home.HomeOutput(assets))
            {
                Console.WriteLine("Asset " + item.AssetClassDesc + " as on " + item.AsOn + ": " + item.Amount);
            }

            DataTable gains = new DataTable();
            // A column added by name alone is a string column in a DataTable, so every gain value
            // below is text, numbers included.
            foreach (string column in new[] { "MembID", "FoliID", "FundID", "AMCID", "Fund", "ShorName", "NettGainLoss", "FoliNumb", "InvestedSince",
                "AmountInvested", "AmountRealized", "MarketValue", "AbsRet", "XIRR", "Dividend", "RealizedGain", "UnrealizedGain" })
            {
                gains.Columns.Add(column);
            }
            // Rows.Add matches values to columns by position, so reordering the name list above
            // would shift every value into the wrong column.
            gains.Rows.Add("12", "40", "7", "2", "Axis Bluechip's Fund", "Asha", "1250.5", "91234567", "2021-04-01",
                "10000", "0", "11250.5", "12.504", "8.126", "0", "0", "1250.5");
            foreach (GainLossInfo gain in new GainLossConvertor().GainLossOutput(gains, "1"))
            {
                Console.WriteLine("Gain " + gain.FundName + " folio " + gain.FolioNumber + " since " + gain.InvSince
                    + ": invested " + gain.Investments + ", value " + gain.MarketValue + ", return " + gain.AbsRet + " %");
            }

            DataTable sipStatus = new DataTable();
            // These are untyped string columns, as in the gains table.
            foreach (string column in new[] { "XsipRefID", "ScheName", "BSERemark", "Remark", "XSIPID", "SIPAmou", "Status", "BSEXSipOderID" })
            {
                sipStatus.Columns.Add(column);
            }
            // Remark is empty while BSERemark is filled, and BSERemark is the one the loop prints.
            sipStatus.Rows.Add("R-881", "Axis Bluechip Fund", "ORD CONF", "", "5001", "2500", "Registered", "X-77");
            // The result holds a list of SIP rows and also a single order reference.
            BSESIPOutputInfo sips = new BSEConvertor().GetBSESIPDetailStatusOutput(sipStatus);
            foreach (BSESIPInfo sip in sips.BSESIPData)
            {
                Console.WriteLine("BSE SIP " + sip.XSIPID + " " + sip.ScheName + " " + sip.SIPAmou + ": " + sip.Stutus + " (" + sip.BSERemark + ")");
            }
            // XsipOderID is one value for the whole result, not one per row, so it is printed once
            // after the loop.
            Console.WriteLine("BSE SIP order reference " + sips.XsipOderID);
        }
    }
}
