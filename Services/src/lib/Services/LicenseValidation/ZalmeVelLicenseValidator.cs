/*
 * Checks the licence file at the expanded %APPDATA% path against the product name and the embedded
 * licence certificate, and treats any exception as an invalid licence.
 */
using System;
using NetLicense.Logic.Classes;
using ZalmeVel.Dss.Desktop.Sbr.Shared;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation
{
    public class ZalmeVelLicenseValidator : IZalmeVelLicenseValidator
    {
        public bool IsLicenseValid()
        {
            try
            {
                return LicenseValidator.IsValid(Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath), Constants.ProductName, LicenseCertificate.Certificate);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool AllowedModule(string module)
        {
            // The module name is ignored: any module is allowed exactly when the licence is valid.
            return IsLicenseValid();
        }
    }
}
