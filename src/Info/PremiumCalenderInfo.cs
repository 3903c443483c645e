/*
 * Pairs a month number and its text with a premium amount.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PremiumCalenderInfo
    {
        public int Month { get; set; }
        public string MonthText { get; set; }
        public double Premium { get; set; }
    }
}
