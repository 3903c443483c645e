/*
 * Carries the premium due rows twice, once as a single list and once as a member-wise list.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PremiumDueOutputInfo
    {
        public List<PremiumDueInfo> PremiumDueData { get; set; }
        public List<PremiumDueInfo> PremiumDueMemberwiseData { get; set; }
    }
}
