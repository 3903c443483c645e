/*
 * Request filter for one folio ledger, keyed by folio, fund and member ids, with flags for
 * group-wise and summary modes.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FolioLedgerInputInfo
    {
        public int FolioID { get; set; }
        public int FundID { get; set; }
        public bool IsGroupWise { get; set; }
        public bool IsSummary { get; set; }
        public int MembID { get; set; }
    }
}
