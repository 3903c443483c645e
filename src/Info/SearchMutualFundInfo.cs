/*
 * Describes one mutual fund search hit: FundID, DistID, short and full fund names, and a UniqueNo
 * string.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class SearchMutualFundInfo
    {
        public int DistID { get; set; }
        public string FundFullName { get; set; }
        public int FundID { get; set; }
        public string FundName { get; set; }
        public string UniqueNo { get; set; }
    }
}
