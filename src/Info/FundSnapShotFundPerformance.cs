/*
 * One period row of a fund snapshot's returns, naming the period and holding fund and benchmark
 * returns as doubles.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundSnapShotFundPerformance
    {
        public double AbsoluteReturn { get; set; }
        public double AnuliasedReturn { get; set; }
        public double BenchmarkReturn { get; set; }
        public string PeriodName { get; set; }
    }
}
