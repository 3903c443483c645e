/*
 * One BSE SIP registration row as a plain property bag. Program prints XSIPID, ScheName, SIPAmou,
 * Stutus and BSERemark from the rows that BSEConvertor.GetBSESIPDetailStatusOutput returns.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSESIPInfo
    {
        public string AMCID { get; set; }
        public double BrokerageAmount { get; set; }
        public string BSEAMCCode { get; set; }
        public string BSEClieCode { get; set; }
        public string BSERemark { get; set; }
        public string BSESIPOrderID { get; set; }
        public string EUIN { get; set; }
        public string FoliNo { get; set; }
        public string FoliVal { get; set; }
        public string Freq { get; set; }
        public int FundID { get; set; }
        public string GeneFistOrdeTody { get; set; }
        public string MandId { get; set; }
        /// <summary>
        /// MembID and NoOfInst are long here, while most other types, such as GainLossInfo, hold
        /// MembID as int.
        /// </summary>
        public long MembID { get; set; }
        public long NoOfInst { get; set; }
        public string regType { get; set; }
        public string Remark { get; set; }
        public string ScheName { get; set; }
        /// <summary>
        /// SIPAmou is a double, while the status table in Program supplies it as the text "2500".
        /// </summary>
        public double SIPAmou { get; set; }
        /// <summary>
        /// StartDate is a non-nullable DateTime, so a row without a start date reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public string Stutus { get; set; }
        public string SubBrok { get; set; }
        public string UniqID { get; set; }
        public string XSIPID { get; set; }
        public string XsipRefID { get; set; }
    }
}
