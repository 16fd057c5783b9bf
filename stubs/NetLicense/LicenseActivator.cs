// Stand-in for NetLicense's LicenseActivator, which asks the vendor's licence server whether a licence
// is still active. That server cannot be had: this stand-in makes no network call and always refuses.
using System.Threading.Tasks;

namespace NetLicense.Logic.Classes
{
    public class LicenseActivator
    {
        public Task<bool> ActivateLicense(string licenseHash, string action)
        {
            return Task.FromResult(false);
        }
    }
}
