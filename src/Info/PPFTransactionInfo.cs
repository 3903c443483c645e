/*
 * Holds one PPF account transaction together with its account data: holder, account number, open
 * and maturity dates, nominee, and the credit, debit, balance and interest amounts.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PPFTransactionInfo
    {
        /// <summary>
        /// The dates here, including TranDate and MaturityDate, are strings, so their format is set
        /// by whatever code fills them.
        /// </summary>
        public string AccoOpenDate { get; set; }
        public string AccountNo { get; set; }
        public double Amount { get; set; }
        public double Balance { get; set; }
        public double Credit { get; set; }
        public double Debit { get; set; }
        public string Description { get; set; }
        public string GrouCode { get; set; }
        public int GrouID { get; set; }
        public double InterestEarned { get; set; }
        public double InvestmentFinancialYear { get; set; }
        public string Investor { get; set; }
        public string MaturityDate { get; set; }
        public int MembID { get; set; }
        public string Nominee { get; set; }
        public string PostOfficeBank { get; set; }
        public int PPFID { get; set; }
        public int PPFTranID { get; set; }
        public string TranDate { get; set; }
    }
}
