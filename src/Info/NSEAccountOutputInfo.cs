/*
 * Wraps a list of NSEAccountInfo rows as one output object.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NSEAccountOutputInfo
    {
        public List<NSEAccountInfo> NSEAccountDeta { get; set; }
    }
}
