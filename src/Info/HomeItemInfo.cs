/*
 * One asset class line of the home result. Amount is a double, though Program's source table holds
 * it as text.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class HomeItemInfo
    {
        public double Amount { get; set; }
        public string AsOn { get; set; }
        public string AssetClassDesc { get; set; }
        public int AssetClassID { get; set; }
    }
}
