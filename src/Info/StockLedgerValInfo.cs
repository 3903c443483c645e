/*
 * Holds one stock ledger transaction: scrip, exchange, investor and group, quantity and price. It
 * also carries the bought, sold, gross and net amounts, together with brokerage, STT and a remark.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class StockLedgerValInfo
    {
        public double Amount { get; set; }
        public double BoughtAmount { get; set; }
        public double Brokerage { get; set; }
        public int ExchID { get; set; }
        public string GrouCode { get; set; }
        public int GrouID { get; set; }
        /// <summary>
        /// InvestedDate is text, and Qty is an int, while prices and amounts are double.
        /// </summary>
        public string InvestedDate { get; set; }
        public string Investor { get; set; }
        public int MembID { get; set; }
        public double NettAmount { get; set; }
        public double Price { get; set; }
        public int Qty { get; set; }
        public string ScripName { get; set; }
        public int ScriptID { get; set; }
        public string ShorRemark { get; set; }
        public double SoldAmount { get; set; }
        public double STT { get; set; }
        public int TranID { get; set; }
        public string TranTypeDesc { get; set; }
    }
}
