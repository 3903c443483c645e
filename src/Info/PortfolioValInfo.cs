/*
 * Holds one fund holding row of a portfolio valuation: folio, fund, investor, units, NAV, cost,
 * market value and weight. It also carries the TotalGrouXIIR and TotalMembXIIR values alongside
 * the row's own XIRR.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PortfolioValInfo
    {
        public double AbsRet { get; set; }
        public int AMCID { get; set; }
        public double AvgCost { get; set; }
        public int FolioID { get; set; }
        public string FolioNumber { get; set; }
        public int FundID { get; set; }
        public string FundNameForChart { get; set; }
        public string FundShorName { get; set; }
        /// <summary>
        /// InvestedSince is kept as text, while the amounts, NAV and returns are double.
        /// </summary>
        public string InvestedSince { get; set; }
        public string Investor { get; set; }
        public double MarketValue { get; set; }
        public int MembID { get; set; }
        public double PortfolioWeight { get; set; }
        public double PresentNAV { get; set; }
        public double TotalGrouXIIR { get; set; }
        public double TotalInvested { get; set; }
        public double TotalMembXIIR { get; set; }
        public double UnitsHeld { get; set; }
        public double XIRR { get; set; }
    }
}
