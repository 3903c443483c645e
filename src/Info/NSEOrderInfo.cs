/*
 * Carries one order's fields as settable properties with no logic of their own. These cover
 * identifiers, scheme and folio data, payment and bank details, up to three nominees, redemption
 * values and the SIP schedule. Amounts and units are double, and the cheque and SIP dates are
 * DateTime. Nearly everything else is kept as text, including codes, nominee dates of birth and
 * SIPDays.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NSEOrderInfo
    {
        public string AdviCharge { get; set; }
        public string AMC { get; set; }
        public string AMCID { get; set; }
        /// <summary>
        /// Starts at 0 when not set, as do Units, SIPAmount, FundID and OrderSource.
        /// </summary>
        public double AmountInvested { get; set; }
        public string BankAcco { get; set; }
        public string BankBranch { get; set; }
        public string BankName { get; set; }
        /// <summary>
        /// An unset ChequeDate, SIPStartDate or SIPEndDate holds DateTime.MinValue, because
        /// DateTime is a value type and cannot be null.
        /// </summary>
        public DateTime ChequeDate { get; set; }
        public string ChequeNo { get; set; }
        public string DiviOptionType { get; set; }
        public string FoliNumb { get; set; }
        public long FundID { get; set; }
        public string IFSCCode { get; set; }
        /// <summary>
        /// Nominee 1 has address, city, DOB, guardian, name, PIN, relation code and state. Nominee
        /// 2 has no city, PIN, relation code or state, and nominee 3 has only DOB, guardian, name
        /// and relation code.
        /// </summary>
        public string Nomi1Addr { get; set; }
        public string Nomi1City { get; set; }
        public string Nomi1DOB { get; set; }
        public string Nomi1Gard { get; set; }
        public string Nomi1Name { get; set; }
        public string Nomi1PIN { get; set; }
        public string Nomi1RelaCode { get; set; }
        public string Nomi1Stat { get; set; }
        public string Nomi2Addr { get; set; }
        public string Nomi2DOB { get; set; }
        public string Nomi2Gard { get; set; }
        public string Nomi2Name { get; set; }
        public string Nomi3DOB { get; set; }
        public string Nomi3Gard { get; set; }
        public string Nomi3Name { get; set; }
        public string Nomi3RelaCode { get; set; }
        public string NSEAMCCode { get; set; }
        public string NSEIIN { get; set; }
        public string NSEOrdeRefID { get; set; }
        public string NSEOrderID { get; set; }
        public string OrderDetaID { get; set; }
        public long OrderSource { get; set; }
        public string PayMode { get; set; }
        public string PRODUCT_CODE { get; set; }
        public string Redeemby { get; set; }
        public string RedeemType { get; set; }
        public string REINVEST_TAG { get; set; }
        public string Remark { get; set; }
        public string RTGSCode { get; set; }
        public string SALES_CHAN_CODE { get; set; }
        public string Scheme { get; set; }
        public string SCHEME_CODE { get; set; }
        public double SIPAmount { get; set; }
        public string SIPDays { get; set; }
        public DateTime SIPEndDate { get; set; }
        public string SIPFrequency { get; set; }
        public DateTime SIPStartDate { get; set; }
        public string Status { get; set; }
        public string Subbroker_ARN_Code { get; set; }
        public string TargetProdCode { get; set; }
        public string TranType { get; set; }
        public string UMRN { get; set; }
        public double Units { get; set; }
    }
}
