/*
 * Calculator request holding a list of AMCIDAndFundID strings, a Basis string and an
 * InstallmentAmount double; the list is null until it is set.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class GrowthCalculatorInputInfo
    {
        public List<string> AMCIDAndFundID { get; set; }
        public string Basis { get; set; }
        public double InstallmentAmount { get; set; }
    }
}
