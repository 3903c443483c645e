/*
 * Filters a fund search by AMCID, FundClassID and Scheme text, with CurrentPage, PageSize and an
 * ISMobileApp flag.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class SearchMutualFundInputInfo
    {
        public int AMCID { get; set; }
        public int CurrentPage { get; set; }
        public int FundClassID { get; set; }
        public bool ISMobileApp { get; set; }
        public int PageSize { get; set; }
        public string Scheme { get; set; }
    }
}
