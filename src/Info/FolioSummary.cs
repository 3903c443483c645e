/*
 * Summary figures for one folio. All money, units, NAV and return values are decimal, so sums keep
 * exact decimal digits, unlike the double fields in most other types.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FolioSummary
    {
        public decimal AbsRet { get; set; }
        public decimal AvgCost { get; set; }
        /// <summary>
        /// Days is a string, not a number, so it needs parsing before any arithmetic.
        /// </summary>
        public string Days { get; set; }
        public decimal DividendPayout { get; set; }
        public decimal DividendReInv { get; set; }
        public string InvestedSince { get; set; }
        public string InvestorName { get; set; }
        public decimal MarketValue { get; set; }
        public string ModeOfHoldDescription { get; set; }
        public decimal PresentNav { get; set; }
        public decimal Purchases { get; set; }
        public decimal Redemptions { get; set; }
        public string SecondApplName { get; set; }
        public decimal SwitchIn { get; set; }
        public decimal SwitchOut { get; set; }
        public string ThirdApplName { get; set; }
        public decimal UnitsHeld { get; set; }
        public decimal XIRR { get; set; }
    }
}
