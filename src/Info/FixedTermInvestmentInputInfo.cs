/*
 * Request filter for fixed-term investments. isInvester is an int rather than a bool, and
 * MaturityDate reads DateTime.MinValue when it is not set.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FixedTermInvestmentInputInfo
    {
        public int FilterType { get; set; }
        public bool IsGroupWise { get; set; }
        public int isInvester { get; set; }
        public DateTime MaturityDate { get; set; }
        public int MembID { get; set; }
    }
}
