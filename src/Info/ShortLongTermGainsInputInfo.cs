/*
 * Requests gains for GroupMembID and FundCateID from a StartDate given as text, with an
 * IsGroupWise flag.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ShortLongTermGainsInputInfo
    {
        public int FundCateID { get; set; }
        public int GroupMembID { get; set; }
        public bool IsGroupWise { get; set; }
        public string StartDate { get; set; }
    }
}
