/*
 * Exposes two switches, AllowAllCertificates and NoLicenseCheck, both fixed to false.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared
{
    public static class VersionResolver
    {
        public static bool AllowAllCertificates => false;

        public static bool NoLicenseCheck => false;
    }
}
