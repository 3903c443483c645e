/*
 * Request options for fund performance. Returns and RankingBasis are strings here, while ShowTop
 * and Category are ints.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundPerformanceInputInfo
    {
        public int Category { get; set; }
        public string FundType { get; set; }
        public string RankingBasis { get; set; }
        public string Returns { get; set; }
        public int ShowTop { get; set; }
    }
}
