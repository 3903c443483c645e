/*
 * Requests a valuation for GroupMembID up to TranUptoDate, narrowed by FundCateID and an
 * IsGroupWise flag.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PortfolioValInputInfo
    {
        public int FundCateID { get; set; }
        public int GroupMembID { get; set; }
        public bool IsGroupWise { get; set; }
        public DateTime TranUptoDate { get; set; }
    }
}
