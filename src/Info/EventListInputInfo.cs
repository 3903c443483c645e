/*
 * Request filter for events: a date range, the int codes CallFrom and FilterBy, and GroupID and
 * MemberID held as strings rather than ints.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class EventListInputInfo
    {
        public int CallFrom { get; set; }
        public DateTime EndDate { get; set; }
        public int FilterBy { get; set; }
        public string GroupID { get; set; }
        public string MemberID { get; set; }
        public DateTime StartDate { get; set; }
    }
}
