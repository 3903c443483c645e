/*
 * Describes one ULIP fund line of a policy: fund name, NAV, unit balance and fund value.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class UlipPlanInfo
    {
        public string FundName { get; set; }
        public double FundValue { get; set; }
        public double NAV { get; set; }
        public double UnitBalance { get; set; }
    }
}
