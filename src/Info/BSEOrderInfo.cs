/*
 * One BSE order line as a property bag: scheme and folio as text, amount and units as double, and
 * ids, flags and codes as long. IsDelete, Options, OrderSource and PurchaseType are plain longs,
 * not bools or enums, so their meanings are fixed by whoever fills them.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSEOrderInfo
    {
        public string AccountNumber { get; set; }
        public string AMC { get; set; }
        /// <summary>
        /// AMCID is a string here, while GainLossInfo and FundPerformanceInfo hold it as int.
        /// </summary>
        public string AMCID { get; set; }
        public double Amount { get; set; }
        public long BSEClientID { get; set; }
        public string FoliNumb { get; set; }
        public string FullyRedeem { get; set; }
        public long FundID { get; set; }
        public long IsDelete { get; set; }
        public long Options { get; set; }
        public long OrderDetaID { get; set; }
        public long OrderID { get; set; }
        public long OrderSource { get; set; }
        public long PurchaseType { get; set; }
        public string Scheme { get; set; }
        public string SchemeCode { get; set; }
        public long SweepFundID { get; set; }
        public string SwitchTo { get; set; }
        public string Type { get; set; }
        public long UniqNo { get; set; }
        public double Units { get; set; }
    }
}
