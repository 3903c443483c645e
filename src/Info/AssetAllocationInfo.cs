/*
 * One allocation line: a description with its market value and percentage, both held as decimal.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class AssetAllocationInfo
    {
        public decimal AllocPerc { get; set; }
        public string Description { get; set; }
        public decimal MarketValue { get; set; }
    }
}
