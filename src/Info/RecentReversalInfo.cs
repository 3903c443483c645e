/*
 * Holds one reversed transaction: date, amount, fund descriptions, investor and type. Its grouid
 * and membid are lower-case, unlike the ID names in the other classes.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class RecentReversalInfo
    {
        public double Amount { get; set; }
        public DateTime Date { get; set; }
        public string FundDec { get; set; }
        public string FundFullName { get; set; }
        public int grouid { get; set; }
        public string InvestorName { get; set; }
        public int membid { get; set; }
        public string TransactionType { get; set; }
        public string TranTypeDesc { get; set; }
    }
}
