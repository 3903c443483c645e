/*
 * One fund's performance line: AMC and fund ids with their names, a Returns double, and a UniqueNo
 * kept as text.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundPerformanceInfo
    {
        public string AMC { get; set; }
        public int AMCID { get; set; }
        public int DistId { get; set; }
        public int FundID { get; set; }
        public string FundName { get; set; }
        public double Returns { get; set; }
        public string UniqueNo { get; set; }
    }
}
