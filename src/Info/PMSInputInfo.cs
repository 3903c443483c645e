/*
 * Selects a group and a member by int ID for a PMS request.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PMSInputInfo
    {
        public int GrouID { get; set; }
        public int MembID { get; set; }
    }
}
