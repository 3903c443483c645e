/*
 * Selects policies by member, group, license type and PoliKey, with FilterBy given as an int code.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PolicyInputInfo
    {
        public int FilterBy { get; set; }
        public int GroupID { get; set; }
        public int LicenseType { get; set; }
        public int MemberID { get; set; }
        public int PoliKey { get; set; }
    }
}
