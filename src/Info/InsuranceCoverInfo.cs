/*
 * Cover for one member in three kinds, health, life and other, each with a premium and a sum as
 * doubles.
 */
namespace Bralerio.AppServices.Info.VMGold.WM
{
    public class InsuranceCoverInfo
    {
        public double HealthInsuPrem { get; set; }
        public double HealthInsuSum { get; set; }
        public double LifeInsuPrem { get; set; }
        public double LifeInsuSum { get; set; }
        public string MembName { get; set; }
        public double OtherInsuPrem { get; set; }
        public double OtherInsuSum { get; set; }
    }
}
