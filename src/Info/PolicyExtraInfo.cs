/*
 * Holds a policy's loan, risk, surrender and vested bonus amounts as doubles, together with an
 * ISVMPro flag.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PolicyExtraInfo
    {
        public bool ISVMPro { get; set; }
        public double LoanAvailable { get; set; }
        public double LoanTaken { get; set; }
        public double RiskCovered { get; set; }
        public double SurrenderValue { get; set; }
        public double VestedBonus { get; set; }
    }
}
