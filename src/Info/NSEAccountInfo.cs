/*
 * One NSE account or order row as a flat property bag with no logic. It is the NSE counterpart of
 * BSEAccountInfo and fills BSEAccountOutputInfo.NSEAccountDeta.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NSEAccountInfo
    {
        public string AccoNo { get; set; }
        public string AccoTypeID { get; set; }
        /// <summary>
        /// AMCID is a string here, as it is in BSEOrderInfo.
        /// </summary>
        public string AMCID { get; set; }
        public double Amount { get; set; }
        public string BankDetail { get; set; }
        public string BankName { get; set; }
        public string BusiMobi { get; set; }
        /// <summary>
        /// Clieapplname1 to Clieapplname3 hold up to three applicant names, next to MembID,
        /// SecondMembID and ThirdMembID; an unset id reads 0.
        /// </summary>
        public string Clieapplname1 { get; set; }
        public string Clieapplname2 { get; set; }
        public string Clieapplname3 { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Date is non-nullable, so an unset date reads DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }
        public string DOCStaus { get; set; }
        public string EmailID { get; set; }
        public string HoldID { get; set; }
        public string HoldingPattern { get; set; }
        public string HoldPattID { get; set; }
        public string IFSCCode { get; set; }
        public int MembID { get; set; }
        /// <summary>
        /// MICRNumb is an int, so any leading zero is dropped and a value above 2,147,483,647
        /// cannot be stored. BSEAccountInfo keeps its MCIRNO as a string instead.
        /// </summary>
        public int MICRNumb { get; set; }
        public int NSECustRegiID { get; set; }
        public string NSEIIN { get; set; }
        public string NSEOederID { get; set; }
        public string NSEOrderNo { get; set; }
        public string NSEStaus { get; set; }
        public string PAN { get; set; }
        public string PaymentLink { get; set; }
        public string PaymentMode { get; set; }
        public string RegiStat { get; set; }
        public string Salutation { get; set; }
        public string Schemecode { get; set; }
        public string SchemeName { get; set; }
        public int SecondMembID { get; set; }
        public string Status { get; set; }
        public int ThirdMembID { get; set; }
        public string Type { get; set; }
        public double Units { get; set; }
        public string WmRefNo { get; set; }
    }
}
