/*
 * Carries a login name and a password as two strings.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class LoginDetailsInfo
    {
        public string LoginName { get; set; }
        public string Password { get; set; }
    }
}
