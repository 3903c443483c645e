/*
 * One event in a member's list, with amount and premium as doubles, a date, a payment mode, a pay
 * URL and a reference number. Date is a non-nullable DateTime, so an unset event date reads
 * DateTime.MinValue.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class EventListInfo
    {
        public double Amount { get; set; }
        public double BasicPrem { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        public string Event { get; set; }
        public string EventType { get; set; }
        public int MemberID { get; set; }
        public string Name { get; set; }
        public string OtherInfo { get; set; }
        public string PaymMode { get; set; }
        public string PayURL { get; set; }
        public string RefNumber { get; set; }
        public string Remarks { get; set; }
    }
}
