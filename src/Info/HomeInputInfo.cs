/*
 * Home request input. Program sets all three fields and passes it to
 * HomeConvertor.HomeInputToParameters.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class HomeInputInfo
    {
        public int GroupID { get; set; }
        public bool IsGroupWise { get; set; }
        public int MembID { get; set; }
    }
}
