/*
 * Basic snapshot of one fund: ids, names, manager, benchmark, NAV figures, asset size and sets of
 * period returns, all as plain properties.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundSnapShotBasicInfo
    {
        /// <summary>
        /// Returns come in two parallel sets, one prefixed Abs and one prefixed Anu, each covering
        /// one week, one, three and six months, and one, three and five years. AbsoInce and
        /// AnnuInce form a further pair outside those periods.
        /// </summary>
        public double Abs1Month { get; set; }
        public double Abs1Week { get; set; }
        public double Abs1Year { get; set; }
        public double Abs3Month { get; set; }
        public double Abs3Year { get; set; }
        public double Abs5Year { get; set; }
        public double Abs6Month { get; set; }
        public double AbsoInce { get; set; }
        public int AMCID { get; set; }
        public string AMCName { get; set; }
        public double AnnuInce { get; set; }
        public double Anu1Month { get; set; }
        public double Anu1Week { get; set; }
        public double Anu1Year { get; set; }
        public double Anu3Month { get; set; }
        public double Anu3Year { get; set; }
        public double Anu5Year { get; set; }
        public double Anu6Month { get; set; }
        public double AssetSize { get; set; }
        public int BenchID { get; set; }
        public string BenchMark { get; set; }
        public string FundClass { get; set; }
        public int FundID { get; set; }
        public string FundManager { get; set; }
        public string FundName { get; set; }
        public string FundType { get; set; }
        /// <summary>
        /// InceptionDate, LaunchDate and NFOCloseDate are strings, so they compare as text, not as
        /// dates. LastDividend is also text, while LastBonus is a double.
        /// </summary>
        public string InceptionDate { get; set; }
        public string InvestmentPlan { get; set; }
        public double LastBonus { get; set; }
        public string LastDividend { get; set; }
        public string LaunchDate { get; set; }
        public double MinInvestment { get; set; }
        /// <summary>
        /// NAVDiff and NAVChangePerc sit beside NAV as separate doubles, and nothing in this type
        /// keeps them consistent with it.
        /// </summary>
        public double NAV { get; set; }
        public double NAVChangePerc { get; set; }
        public double NAVDiff { get; set; }
        public string NFOCloseDate { get; set; }
    }
}
