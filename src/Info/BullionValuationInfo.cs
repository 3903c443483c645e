/*
 * One bullion holding, with quantities, costs, rate and market value as doubles and purchase date
 * and purity as text.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BullionValuationInfo
    {
        public double AbsRet { get; set; }
        public double BalanceOtherCost { get; set; }
        public double BalanceTotalCost { get; set; }
        public int BullionID { get; set; }
        public double CurrentRate { get; set; }
        public string GrouCode { get; set; }
        public int GrouID { get; set; }
        /// <summary>
        /// PurchaseQty and HeldQty are separate fields, as are TotalPurchCost, TotalSoldCost and
        /// the Balance costs, so bought values and still-held values can differ within one row.
        /// </summary>
        public double HeldQty { get; set; }
        public string Investor { get; set; }
        public double MarketValue { get; set; }
        public int MembID { get; set; }
        public double OtherPurcCost { get; set; }
        public double PurcCostPerGram { get; set; }
        public string PurchaseDate { get; set; }
        public double PurchaseQty { get; set; }
        public string Purity { get; set; }
        public double TotalPurchCost { get; set; }
        public double TotalSoldCost { get; set; }
        public string Type { get; set; }
        public string Vendor { get; set; }
    }
}
