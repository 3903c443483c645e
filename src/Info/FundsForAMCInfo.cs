/*
 * One fund choice for an AMC lookup: an id and a name.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundsForAMCInfo
    {
        public int FundID { get; set; }
        public string FundName { get; set; }
    }
}
