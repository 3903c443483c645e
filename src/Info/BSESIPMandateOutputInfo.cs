/*
 * Wraps a list of mandates as one response; the list is null until it is set.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSESIPMandateOutputInfo
    {
        public List<BSESIPMandateInfo> BSESIPMandateList { get; set; }
    }
}
