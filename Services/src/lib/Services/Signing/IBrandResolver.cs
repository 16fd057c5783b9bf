/*
 * Read-only brand values exposed as strings: a base URL, an email, a name, a supplier name and two
 * license service URLs.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IBrandResolver
    {
        string BaseUrl { get; }

        string Email { get; }

        string LicenseServiceUrl { get; }

        string LicenseServiceUrlOld { get; }

        string Name { get; }

        string SupplierName { get; }
    }
}
