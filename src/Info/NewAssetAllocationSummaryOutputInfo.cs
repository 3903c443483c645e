/*
 * Holds one member's equity, DebitAUM and hybrid AUM and their total, all as text. An instance
 * also serves as a holder whose list carries such rows.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NewAssetAllocationSummaryOutputInfo
    {
        public string DebitAUM { get; set; }
        public string EquityAUM { get; set; }
        public string FullName { get; set; }
        public string HybridAUM { get; set; }
        public List<NewAssetAllocationSummaryOutputInfo> lstNewAssetAllocationSummaryOutputInfo { get; set; }
        public int MembID { get; set; }
        public string Total { get; set; }
    }
}
