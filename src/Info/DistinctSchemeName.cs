/*
 * Wraps a single scheme name as an item for a list of distinct names.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class DistinctSchemeName
    {
        public string SchemeName { get; set; }
    }
}
