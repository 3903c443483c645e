/*
 * One fixed-term investment with issuer, holders, rate and amounts. InvestedOn, MaturityDate and
 * Term are strings, so they sort as text, not by date.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FixedTermInvestmentInfo
    {
        public string AccountNo { get; set; }
        public double Amount { get; set; }
        public string CertificateNo { get; set; }
        public string CompoundingMode { get; set; }
        public string GrouCode { get; set; }
        public string GrouDesc { get; set; }
        public int GrouID { get; set; }
        /// <summary>
        /// InterestRate is a plain double, and this type fixes no unit or scale for it.
        /// </summary>
        public double InterestRate { get; set; }
        public int InveID { get; set; }
        public string InvestedOn { get; set; }
        public string InvestmentType { get; set; }
        public string Investor { get; set; }
        public string IssuedBy { get; set; }
        public string JoinHolder { get; set; }
        public double MaturityAmount { get; set; }
        public string MaturityDate { get; set; }
        public int MembID { get; set; }
        public int ScheCode { get; set; }
        public string Term { get; set; }
    }
}
