/*
 * Lookup request made of two strings, a PrefixText and a ContextKey.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class FundsForAMCInputInfo
    {
        public string ContextKey { get; set; }
        public string PrefixText { get; set; }
    }
}
