/*
 * Request filter for bullion valuation: an int FilterType code and a MembID.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BullionValuationInputInfo
    {
        public int FilterType { get; set; }
        public int MembID { get; set; }
    }
}
