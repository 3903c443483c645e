/*
 * Groups SIP rows with one XsipOderID that applies to the whole result, not to each row.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSESIPOutputInfo
    {
        public List<BSESIPInfo> BSESIPData { get; set; }
        public string XsipOderID { get; set; }
    }
}
