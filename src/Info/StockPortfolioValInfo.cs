/*
 * Holds one stock holding row of a portfolio valuation: scrip, broker and investor, bought, sold,
 * bonus and closing quantities, amounts, average cost, market price and value, weight, and
 * returns.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class StockPortfolioValInfo
    {
        public double AbsRet { get; set; }
        public double AverageCost { get; set; }
        /// <summary>
        /// Quantities are int, so they cannot hold fractions. InvestedDate is a DateTime here,
        /// unlike the text date in the ledger row.
        /// </summary>
        public int BonusQty { get; set; }
        public double BoughtAmount { get; set; }
        public int BoughtQty { get; set; }
        public string BrokerName { get; set; }
        public int ClosingBalQty { get; set; }
        public DateTime InvestedDate { get; set; }
        public string Investor { get; set; }
        public double MarketPrice { get; set; }
        public double MarketValue { get; set; }
        public int MembID { get; set; }
        public double PortfolioWt { get; set; }
        public string ScripName { get; set; }
        public int ScriptID { get; set; }
        public double SoldAmount { get; set; }
        public int SoldQty { get; set; }
        public int TranID { get; set; }
        public double XIRR { get; set; }
    }
}
