/*
 * License contract with an overall validity check and a per-module check by name.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation
{
    public interface IZalmeVelLicenseValidator
    {
        bool IsLicenseValid();
        bool AllowedModule(string module);
    }
}
