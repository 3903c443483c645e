/*
 * Result pair of the incremental SIP calculator: cost of investment and final corpus, both
 * doubles.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class IncrementalSIPCalculatorInfo
    {
        public double CostOfInvest { get; set; }
        public double FinalCorpusYear { get; set; }
    }
}
