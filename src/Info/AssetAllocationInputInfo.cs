/*
 * Request filter for asset allocation: an allocation type code, a fund category id, an id and a
 * group-wise flag.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class AssetAllocationInputInfo
    {
        public int AssetAllocationType { get; set; }
        public int FundCateID { get; set; }
        public int GroupMembID { get; set; }
        public bool IsGroupWise { get; set; }
    }
}
