/*
 * One lookup result with an id, a description and a LookUpAccFolio text, all strings.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class LookUpItemInfo
    {
        public string LookUpAccFolio { get; set; }
        public string LookUpDescription { get; set; }
        public string LookUpID { get; set; }
    }
}
