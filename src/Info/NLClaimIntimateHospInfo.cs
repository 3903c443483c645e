/*
 * Hospital details for one claim: the hospital, doctor, relative and dates. The dates are
 * nullable, so a missing one reads null rather than DateTime.MinValue. HospCont and RelaCont are
 * longs, so any leading zeros are lost.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NLClaimIntimateHospInfo
    {
        public DateTime? AdmiDate { get; set; }
        public string City { get; set; }
        public long ClaiID { get; set; }
        public DateTime? CreaOn { get; set; }
        public DateTime? DiscDate { get; set; }
        public string Doctor { get; set; }
        public long HospCont { get; set; }
        public string HospName { get; set; }
        public long MembID { get; set; }
        public DateTime? ModiOn { get; set; }
        public string ReasForHosp { get; set; }
        public long RelaCont { get; set; }
        public long RelaID { get; set; }
        public string RelaName { get; set; }
        public long RowNum { get; set; }
    }
}
