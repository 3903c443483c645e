/*
 * Carries one active SIP for display as a plain property bag with no logic: ids as int, amounts
 * and returns as double, dates as strings.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class ActiveSIPInfo
    {
        public double AbsRet { get; set; }
        /// <summary>
        /// BalInst is a string, unlike the numeric amount fields, so it needs parsing before any
        /// arithmetic.
        /// </summary>
        public string BalInst { get; set; }
        public int FolioID { get; set; }
        public string FolioNumber { get; set; }
        public string Frequency { get; set; }
        public string FrequencyDesc { get; set; }
        public int FundID { get; set; }
        public string FundName { get; set; }
        public double InvestedTillDate { get; set; }
        public double MarketValue { get; set; }
        public string MemberName { get; set; }
        public int MembID { get; set; }
        public double SIPAmount { get; set; }
        public string SIPDueDate { get; set; }
        public string SIPEndDate { get; set; }
        public int SIPID { get; set; }
        public string SIPStartDate { get; set; }
        public double XIRR { get; set; }
    }
}
