/*
 * Returns three double results of a SIP delay calculation: DelayValue, EndValue and
 * TotalCostOfDelay.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class SIPDelayCalculatorInfo
    {
        public double DelayValue { get; set; }
        public double EndValue { get; set; }
        public double TotalCostOfDelay { get; set; }
    }
}
