/*
 * Groups one policy's details: a basic record and an extra record, plus eight lists that all hold
 * PolicyBasicInfo rows. There is one list per kind of data, such as documents, members, notes,
 * parameters and product texts.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class PolicyDetailsOutputInfo
    {
        public PolicyBasicInfo PolicyBasicDetails { get; set; }
        public PolicyExtraInfo PolicyExtraDetails { get; set; }
        public List<PolicyBasicInfo> PoliDetaData { get; set; }
        public List<PolicyBasicInfo> PoliDocuData { get; set; }
        public List<PolicyBasicInfo> PoliMembData { get; set; }
        public List<PolicyBasicInfo> PoliNotesData { get; set; }
        public List<PolicyBasicInfo> PoliParameterData { get; set; }
        public List<PolicyBasicInfo> PoliProdBenefitsData { get; set; }
        public List<PolicyBasicInfo> PoliProdKeyHighData { get; set; }
        public List<PolicyBasicInfo> PoliProdSynoData { get; set; }
    }
}
