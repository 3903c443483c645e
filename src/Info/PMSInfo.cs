/*
 * Holds one PMS holding row for a member and group: units, cost, prices, market value and returns,
 * with every number as double.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PMSInfo
    {
        public double AbsReturn { get; set; }
        public string AssetName { get; set; }
        public double AVGCost { get; set; }
        public double CostPrice { get; set; }
        public double CurrentPrice { get; set; }
        /// <summary>
        /// GrouID is text here but an int in PMSInputInfo.
        /// </summary>
        public string GrouID { get; set; }
        public double MarketValue { get; set; }
        public int MembID { get; set; }
        public double SellingPrice { get; set; }
        public string ShorName { get; set; }
        public double Units { get; set; }
        public double XIIR { get; set; }
    }
}
