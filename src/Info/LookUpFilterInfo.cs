/*
 * One lookup filter as a name and value pair, both strings.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class LookUpFilterInfo
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
    }
}
