/*
 * Holds one BSE account row as a flat set of public auto-properties with no logic: applicants, up
 * to five bank accounts, KYC flags and order details. The same type fills both lists of
 * BSEOrderOutputInfo and also BSEAccountOutputInfo.BSEAccountData, so a field added here appears
 * in all three.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSEAccountInfo
    {
        public string AccountType { get; set; }
        public string ARN { get; set; }
        /// <summary>
        /// Bank details come in five numbered slots, with the unsuffixed properties as slot one and
        /// the 2 to 5 suffixes as the rest. BankName, BankLogo and NEFTCode follow the same
        /// numbering, and an unused slot keeps its default of null.
        /// </summary>
        public string BankAccountNo { get; set; }
        public string BankAccountNo2 { get; set; }
        public string BankAccountNo3 { get; set; }
        public string BankAccountNo4 { get; set; }
        public string BankAccountNo5 { get; set; }
        public string BankBranch { get; set; }
        public string BankCity { get; set; }
        public string BankLogo { get; set; }
        public string BankLogo2 { get; set; }
        public string BankLogo3 { get; set; }
        public string BankLogo4 { get; set; }
        public string BankLogo5 { get; set; }
        public string BankName { get; set; }
        public string BankName2 { get; set; }
        public string BankName3 { get; set; }
        public string BankName4 { get; set; }
        public string BankName5 { get; set; }
        public string BSEClientCode { get; set; }
        public string BSEOrderNo { get; set; }
        public string BSEStatus { get; set; }
        public string ClientOrderNo { get; set; }
        public string ClientPAN { get; set; }
        public string CustomerName { get; set; }
        public int DistID { get; set; }
        public string DOCStatus { get; set; }
        public string Email { get; set; }
        public string FirstApplicant { get; set; }
        public string FolioNumb { get; set; }
        public string Gender { get; set; }
        public string HoldingPattern { get; set; }
        /// <summary>
        /// InvestmentAmount and Units are double, so they carry binary floating-point rounding,
        /// unlike the decimal fields of AssetAllocationInfo and FolioSummary.
        /// </summary>
        public double InvestmentAmount { get; set; }
        public bool IsKYC { get; set; }
        public bool IsRegiToBSE { get; set; }
        /// <summary>
        /// KYC1 to KYC3 are separate flags beside IsKYC. An unset flag reads false, which cannot be
        /// told apart from an explicit false.
        /// </summary>
        public bool KYC1 { get; set; }
        public bool KYC2 { get; set; }
        public bool KYC3 { get; set; }
        public int LogiDetaID { get; set; }
        public string MCIRNO { get; set; }
        public int MembID { get; set; }
        /// <summary>
        /// An unset MembID2 or MembID3 reads 0, as does an unset MembID, so code reading them
        /// cannot tell an unset id from 0.
        /// </summary>
        public int MembID2 { get; set; }
        public int MembID3 { get; set; }
        public int MembLogiID { get; set; }
        public string Mobile { get; set; }
        public string NEFTCode { get; set; }
        public string NEFTCode2 { get; set; }
        public string NEFTCode3 { get; set; }
        public string NEFTCode4 { get; set; }
        public string NEFTCode5 { get; set; }
        public string Nominee { get; set; }
        /// <summary>
        /// OrderDate is a non-nullable DateTime, so a row without a date reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public long OrderID { get; set; }
        public string PAN2 { get; set; }
        public string PAN3 { get; set; }
        public string Password { get; set; }
        public string PatternID { get; set; }
        public int RegiID { get; set; }
        public string Remark { get; set; }
        public string Salutation { get; set; }
        public string SchemeName { get; set; }
        public string SecondApplicant { get; set; }
        public string ThirdApplicant { get; set; }
        public string Type { get; set; }
        public double Units { get; set; }
        public string UserName { get; set; }
    }
}
