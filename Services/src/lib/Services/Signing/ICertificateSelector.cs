/*
 * Select takes a window handle and returns a certificate, while IsAvailable and GetCertificate
 * both work from a thumbprint string.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ICertificateSelector
    {
        X509Certificate2 Select(IntPtr windowHandle);

        bool IsAvailable(string thumbPrint);

        X509Certificate2 GetCertificate(string thumbprint);
    }
}
