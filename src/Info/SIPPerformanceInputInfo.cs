/*
 * Asks for a fund's SIP history by FundID, installment amount, installment count and Frequency
 * text.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class SIPPerformanceInputInfo
    {
        public string Frequency { get; set; }
        public int FundID { get; set; }
        public double InstallmentAmount { get; set; }
        public int Installments { get; set; }
    }
}
