/*
 * Holds a single settable X509 certificate for use by the signing models.
 */
using System.Security.Cryptography.X509Certificates;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ICertificateModel
    {
        X509Certificate2 Certificate { get; set; }
    }
}
