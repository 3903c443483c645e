/*
 * One claim intimation with ids, amount, status and handler details. Every date field is a
 * nullable DateTime, so an absent date reads null. ClaiAmou is a long, so the amount holds whole
 * units only and a fractional amount cannot be stored.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NLClaimIntimateInfo
    {
        public long ClaiAmou { get; set; }
        public DateTime? ClaiDate { get; set; }
        public long ClaimID { get; set; }
        public string ClaimNote { get; set; }
        public long ClaiNumb { get; set; }
        public DateTime? ClaiStatDate { get; set; }
        public long ClaiStatID { get; set; }
        public long ClaiType { get; set; }
        public string ContEmaiID { get; set; }
        /// <summary>
        /// ContNumb is a long, so any leading zeros in the value are lost.
        /// </summary>
        public long ContNumb { get; set; }
        public DateTime? CreaOn { get; set; }
        public DateTime? ExpeClaiSettDate { get; set; }
        public string Handler { get; set; }
        public DateTime? IntiDate { get; set; }
        public DateTime? ModiOn { get; set; }
        public DateTime? NextFollDate { get; set; }
        public long PoliID { get; set; }
        public long RowNum { get; set; }
        public long StafID { get; set; }
        public string Status { get; set; }
        public long TPAID { get; set; }
    }
}
