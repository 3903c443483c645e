/*
 * Requests a premium calendar for MemberID or GroupID over StartDate to EndDate or a
 * FinancialYear. It also takes a FilterBy code and the IncludeLapsed and IncludeRecord flags.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PremiumCalenderInputInfo
    {
        public DateTime EndDate { get; set; }
        public int FilterBy { get; set; }
        public string FinancialYear { get; set; }
        public int GroupID { get; set; }
        public bool IncludeLapsed { get; set; }
        public bool IncludeRecord { get; set; }
        public int MemberID { get; set; }
        public DateTime StartDate { get; set; }
    }
}
