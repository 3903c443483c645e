/*
 * Carries one service request: IDs, type, date, time slot, notes, reply fields and forgot-password
 * fields.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ServiceRequestInputInfo
    {
        /// <summary>
        /// The test leaves five strings unset in its request: these three plus ReplyBy and ReplyOn.
        /// It expects ServiceRequestToTable to write each of them as empty text.
        /// </summary>
        public string Forgot_Pass_Email { get; set; }
        public string Forgot_Pass_Mobile { get; set; }
        public string Forgot_Pass_Name { get; set; }
        public int GroupID { get; set; }
        public string Notes { get; set; }
        public string ReplyBy { get; set; }
        public string ReplyOn { get; set; }
        public string ReportSendBy { get; set; }
        public DateTime RequestDate { get; set; }
        public int RequestID { get; set; }
        public string RequestTimeSlot { get; set; }
        public int RequestType { get; set; }
        public string RequestTypeofIDs { get; set; }
    }
}
