/*
 * One fund's growth calculator result: NAV, units accumulated, dividends, and present and total
 * values as doubles, with AsOn and InceptionDate as text and Period as an int.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class GrowthCalculatorInfo
    {
        public string AMCName { get; set; }
        public string AsOn { get; set; }
        public double DividendPaid { get; set; }
        public string FundName { get; set; }
        public string InceptionDate { get; set; }
        public double NAV { get; set; }
        public int Period { get; set; }
        public double PresentValue { get; set; }
        public double TotalValue { get; set; }
        public double UnitsAccumulated { get; set; }
        public double XIRROrAbsRet { get; set; }
    }
}
