/*
 * Holds one transaction summary row, with amount, units, date and holding kept as text. An
 * instance also serves as a holder for a list of rows, the distinct investor and scheme names, and
 * a RecordCount.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class TransactionSummaryOutputInfo
    {
        public string Amount { get; set; }
        public string Date { get; set; }
        public string FolioNo { get; set; }
        public string Holding { get; set; }
        public string InvesterName { get; set; }
        public bool IsInward { get; set; }
        public List<DistinctInvestorName> lstDistinctInvestorName { get; set; }
        public List<DistinctSchemeName> lstDistinctSchemeName { get; set; }
        public List<TransactionSummaryOutputInfo> lstTransactionSummaryOutputInfo { get; set; }
        /// <summary>
        /// RecordCount is ulong, so it cannot be negative.
        /// </summary>
        public ulong RecordCount { get; set; }
        public string SchemeName { get; set; }
        public int TranID { get; set; }
        public string TransactionType { get; set; }
        public string Units { get; set; }
    }
}
