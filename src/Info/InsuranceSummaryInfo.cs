/*
 * Summary figures for insurance policies: covers, premium, loans, surrender value and bonus as
 * doubles, a policy count as an int, and PoliciesLapsed as a string rather than a number.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class InsuranceSummaryInfo
    {
        public double AccidentalCover { get; set; }
        public double AnnualPremium { get; set; }
        public double CriticalIllCover { get; set; }
        public double LoanAvailable { get; set; }
        public double LoanTaken { get; set; }
        public int NoOfPolicies { get; set; }
        public string PoliciesLapsed { get; set; }
        public double RiskCovered { get; set; }
        public double SumAssured { get; set; }
        public double SurrenderValue { get; set; }
        public double VestedBonus { get; set; }
    }
}
