/*
 * One allocation line of a fund snapshot, shaped like AssetAllocationInfo but with doubles instead
 * of decimals.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundSnapShotCompSectAssetAlloc
    {
        public double AllocPerc { get; set; }
        public string Description { get; set; }
        public double MarketValue { get; set; }
    }
}
