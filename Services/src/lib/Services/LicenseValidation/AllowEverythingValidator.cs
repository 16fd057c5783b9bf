/*
 * Implements the licence validator interface by accepting every licence and every module, checking
 * nothing.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation
{
    public class AllowEverythingValidator : IZalmeVelLicenseValidator
    {
        public bool IsLicenseValid()
        {
            return true;
        }

        public bool AllowedModule(string module)
        {
            return true;
        }
    }
}
