/*
 * Request filter for expected cash flows: a start and end date, a FilterBy code, group and member
 * ids, and an IncludeRecord flag that defaults to false.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ExpectedCashFlowInputInfo
    {
        public DateTime EndDate { get; set; }
        public int FilterBy { get; set; }
        public int GroupID { get; set; }
        public bool IncludeRecord { get; set; }
        public int MemberID { get; set; }
        public DateTime StartDate { get; set; }
    }
}
