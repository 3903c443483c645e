/*
 * Describes one premium due: a DateTime date, a name, a policy number and a double amount.
 */
using System;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PremiumDueInfo
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public string PolicyNumber { get; set; }
        public double Premium { get; set; }
    }
}
