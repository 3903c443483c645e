/*
 * Lookup request holding a list of name and value filters; the list is null until it is set.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class LookUpInputInfo
    {
        public List<LookUpFilterInfo> Filters { get; set; }
    }
}
