/*
 * Describes one fund holding of a member with its category and class, keeping Units and AUM as
 * text. An instance also serves as a holder whose own list carries such rows.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class NewAssetAllocationDetailsOutputInfo
    {
        public string AUM { get; set; }
        public string FullName { get; set; }
        public string FundCateDesc { get; set; }
        public int FundCateID { get; set; }
        public string FundClasDesc { get; set; }
        public string FundFullName { get; set; }
        public List<NewAssetAllocationDetailsOutputInfo> lstNewAssetAllocationDetailsOutputInfo { get; set; }
        public int MembID { get; set; }
        public string Units { get; set; }
    }
}
