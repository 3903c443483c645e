/*
 * Pairs a BSE account list with an NSE account list in one response; each list is null until it is
 * set.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSEAccountOutputInfo
    {
        public List<BSEAccountInfo> BSEAccountData { get; set; }
        public List<NSEAccountInfo> NSEAccountDeta { get; set; }
    }
}
