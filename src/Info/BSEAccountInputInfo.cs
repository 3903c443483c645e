/*
 * Request key for BSE account data: a GrouID and a MembID, both int.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSEAccountInputInfo
    {
        public int GrouID { get; set; }
        public int MembID { get; set; }
    }
}
