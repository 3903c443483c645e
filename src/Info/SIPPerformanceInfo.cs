/*
 * Describes one installment row of a SIP history: the date as text, NAV, amount, units added,
 * opening and closing unit balances, average cost and market value.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class SIPPerformanceInfo
    {
        public double AmountInvested { get; set; }
        public double AverageCost { get; set; }
        public string Date { get; set; }
        public double MarketValue { get; set; }
        public double NAV { get; set; }
        public double UnitsAdded { get; set; }
        public double UnitsClosingBalance { get; set; }
        public double UnitsOpeningBalance { get; set; }
    }
}
