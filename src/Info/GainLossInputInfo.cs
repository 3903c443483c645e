/*
 * Request filter for gains and losses: a fund category id, an id and a group-wise flag.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class GainLossInputInfo
    {
        public int FundCateID { get; set; }
        public int GroupMembID { get; set; }
        public bool IsGroupWise { get; set; }
    }
}
