/*
 * Request for a fund snapshot: a FundID, plus the start and end dates that bound its NAV series.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundSnapShotInputInfo
    {
        public int FundID { get; set; }
        public DateTime NavEndDate { get; set; }
        public DateTime NavStartDate { get; set; }
    }
}
