/*
 * Holds one policy's fields in a flat object: premiums, sums, dates, motor and floater values,
 * product texts, document file data, and a parameter name and value pair. PolicyDetailsOutputInfo
 * uses this same class for its single basic record and for every row of its document, member,
 * notes, parameter and product lists. Each row therefore fills only the properties its list needs.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PolicyBasicInfo
    {
        public string AdditionalInfo { get; set; }
        public double AddOnPremium { get; set; }
        public string AddOns { get; set; }
        /// <summary>
        /// Age, PPT, Term, PoliKey, MemberID and ProductID are int and start at 0 when not set.
        /// </summary>
        public int Age { get; set; }
        public double AnnuPremium { get; set; }
        public double BasicPremium { get; set; }
        /// <summary>
        /// CommDate, DOB, ExpiryDate and FUPDate are DateTime and hold DateTime.MinValue when not
        /// set.
        /// </summary>
        public DateTime CommDate { get; set; }
        public double DailyCash { get; set; }
        public double Deductible { get; set; }
        public DateTime DOB { get; set; }
        public DateTime ExpiryDate { get; set; }
        public double ExtraPremium { get; set; }
        public string FileID { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        /// <summary>
        /// The three floater values begin with a lower-case letter, unlike the other properties.
        /// This matters to any serializer or mapper that matches names by case.
        /// </summary>
        public double floaterDeductible { get; set; }
        public double floaterPremium { get; set; }
        public double floaterSum { get; set; }
        public DateTime FUPDate { get; set; }
        /// <summary>
        /// IDV is text, while the other amounts are double.
        /// </summary>
        public string IDV { get; set; }
        public string Insurer { get; set; }
        public double LiabilityPremium { get; set; }
        public string MakeModel { get; set; }
        public int MemberID { get; set; }
        public string MemberName { get; set; }
        public string NLPoliType { get; set; }
        public double NoClaimBonus { get; set; }
        public double NoClaimBonusAmt { get; set; }
        public string Nominee { get; set; }
        public string Notes { get; set; }
        public double ODPremium { get; set; }
        public string PACover { get; set; }
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }
        public string PaymentMode { get; set; }
        public string Plan { get; set; }
        public string PolicyNumber { get; set; }
        public string PolicyStatus { get; set; }
        public int PoliKey { get; set; }
        public int PPT { get; set; }
        public double Premium { get; set; }
        public string ProdBenefitsDesc { get; set; }
        public string ProdBenefitsValue { get; set; }
        public string ProdKeyHighlights { get; set; }
        public string ProdSynopsis { get; set; }
        public string ProdType { get; set; }
        public string Product { get; set; }
        public int ProductID { get; set; }
        public string Riders { get; set; }
        public double ServiceTax { get; set; }
        public double SpecialDiscount { get; set; }
        public double SpecialDiscountAmt { get; set; }
        public double SumAssured { get; set; }
        public int Term { get; set; }
        public double TotalPremium { get; set; }
        /// <summary>
        /// This is the only nested object, and it stays null until set.
        /// </summary>
        public UlipPlanInfo UlipPlanDetails { get; set; }
        public string VehicleNo { get; set; }
        public string VehicleType { get; set; }
    }
}
