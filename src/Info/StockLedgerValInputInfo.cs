/*
 * Requests ledger rows for MembID between StartDate and EndDate, with an IsGroupWise flag.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class StockLedgerValInputInfo
    {
        public DateTime EndDate { get; set; }
        public bool IsGroupWise { get; set; }
        public int MembID { get; set; }
        public DateTime StartDate { get; set; }
    }
}
