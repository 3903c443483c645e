/*
 * One SIP mandate with its bank and contact details. Every field is a string, the amount
 * MandateAmt included, so any sum over mandates needs parsing first.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSESIPMandateInfo
    {
        public string AccountNo { get; set; }
        public string BankAccType { get; set; }
        public string BankBran { get; set; }
        public string BankLogo { get; set; }
        public string bankname { get; set; }
        public string EmailID { get; set; }
        public string IFSCCODE { get; set; }
        public string LookUpDesc { get; set; }
        public string LookupID { get; set; }
        public string MandateAmt { get; set; }
        public string MobileNo { get; set; }
        public string Status { get; set; }
    }
}
