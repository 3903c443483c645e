/*
 * Wraps the list of reversal rows in one output object.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class RecentReversalOutputInfo
    {
        public List<RecentReversalInfo> GetReversalData { get; set; }
    }
}
