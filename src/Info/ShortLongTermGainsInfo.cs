/*
 * Holds one gains report row: fund, folio and investor, the purchase and redeem dates as text with
 * their NAVs, units and amounts, a Days count, and the ShortTerm and LongTerm amounts.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ShortLongTermGainsInfo
    {
        public int Days { get; set; }
        public string FolioNo { get; set; }
        public string Fund { get; set; }
        public int FundID { get; set; }
        public string Investor { get; set; }
        public double LongTerm { get; set; }
        public int MembID { get; set; }
        public double PurchaseAmount { get; set; }
        public string PurchaseDate { get; set; }
        public double PurchaseNAV { get; set; }
        public double PurchaseUnits { get; set; }
        public double RedeemAmount { get; set; }
        public string RedeemDate { get; set; }
        public double RedeemNAV { get; set; }
        public double RedeemUnits { get; set; }
        public double ShortTerm { get; set; }
    }
}
