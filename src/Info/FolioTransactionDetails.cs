/*
 * One folio transaction, with amount, units, price, balance and charges as decimals and the date
 * as text.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FolioTransactionDetails
    {
        public decimal Amount { get; set; }
        public decimal BalanceUnits { get; set; }
        public string Description { get; set; }
        public string InvestorName { get; set; }
        /// <summary>
        /// IsInward defaults to false, so a row whose filler never sets it reads as not inward.
        /// </summary>
        public bool IsInward { get; set; }
        public string ModeOfHoldDescription { get; set; }
        public string SecondApplName { get; set; }
        public decimal StampDuty { get; set; }
        public decimal STT { get; set; }
        public decimal TDS { get; set; }
        public string ThirdApplName { get; set; }
        public decimal TradePrice { get; set; }
        public string TransDate { get; set; }
        public decimal Units { get; set; }
    }
}
