/*
 * Request filter made of one id, GroupMembID, and a flag choosing group-wise mode.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ActiveSIPInputInfo
    {
        public int GroupMembID { get; set; }
        public bool IsGroupWise { get; set; }
    }
}
