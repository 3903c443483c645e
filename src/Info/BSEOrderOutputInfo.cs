/*
 * Result of a BSE order request: an order id string and two lists of BSEAccountInfo, one for
 * accounts and one for purchase details.
 */
using System.Collections.Generic;

namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class BSEOrderOutputInfo
    {
        public List<BSEAccountInfo> BSEAccountData { get; set; }
        public string BSEOrderID { get; set; }
        public List<BSEAccountInfo> BSEPurchasedetailData { get; set; }
    }
}
