/*
 * One point of a fund's NAV series: the fund id, the date and the value.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundSnapShotNAVChart
    {
        public int FundID { get; set; }
        public double NAV { get; set; }
        public DateTime NAVDate { get; set; }
    }
}
