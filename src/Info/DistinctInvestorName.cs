/*
 * Wraps a single investor name, held in InvesterName, as an item for a list of distinct names.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class DistinctInvestorName
    {
        public string InvesterName { get; set; }
    }
}
