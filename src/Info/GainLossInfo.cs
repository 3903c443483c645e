/*
 * One fund's gain or loss for a folio, with amounts and returns as double. Program prints these
 * from the list that GainLossConvertor.GainLossOutput returns.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class GainLossInfo
    {
        public double AbsRet { get; set; }
        public int AMCID { get; set; }
        public double Dividend { get; set; }
        public int FoliID { get; set; }
        public string FolioNumber { get; set; }
        public int FundID { get; set; }
        public string FundName { get; set; }
        public double Investments { get; set; }
        public string Investor { get; set; }
        /// <summary>
        /// InvSince is a string, so it compares as text rather than as a date.
        /// </summary>
        public string InvSince { get; set; }
        public double MarketValue { get; set; }
        public int MembID { get; set; }
        public double NettGainLoss { get; set; }
        public double RealizedGainLoss { get; set; }
        public double Redemptions { get; set; }
        public double UnrealizedGainLoss { get; set; }
        public double XIRR { get; set; }
    }
}
