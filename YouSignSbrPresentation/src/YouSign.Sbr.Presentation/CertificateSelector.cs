/*
 * Lets the user pick a signing certificate and looks certificates up by thumbprint in the current
 * user's personal store, gated by the licence. Select shows SignatureForm modally and, if the user
 * confirmed, resolves its thumbprint through GetCertificate. IsAvailable is the same lookup
 * reduced to yes or no. Without a valid licence every lookup returns null, so Select returns null
 * even after a confirmed choice.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation;
using ZalmeVel.Dss.Desktop.Sbr.Services.Signing;

namespace ZalmeVel.Dss.Desktop.YouSignSbr.Presentation
{
  public class CertificateSelector : ICertificateSelector
  {
    private readonly IZalmeVelLicenseValidator _licenseValidator;

    public CertificateSelector(IZalmeVelLicenseValidator licenseValidator)
    {
      _licenseValidator = licenseValidator;
    }

    public X509Certificate2 Select(IntPtr windowHandle)
    {
      // X509Certificate2UI is not implemented under Mono: the program's own certificate list serves
      using (var signatureForm = new SignatureForm())
      {
        signatureForm.ShowDialog(Control.FromHandle(windowHandle));
        return signatureForm.IsReady ? GetCertificate(signatureForm.Thumbprint) : null;
      }
    }

    public bool IsAvailable(string thumbPrint)
    {
      return GetCertificate(thumbPrint) != null;
    }

    public X509Certificate2 GetCertificate(string thumbprint)
    {
      if (!_licenseValidator.IsLicenseValid())
      {
        return null;
      }

      using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
      {
        store.Open(OpenFlags.ReadOnly);
        // With validOnly false, expired or unchained certificates are found too; FirstOrDefault
        // gives null when no certificate matches the thumbprint.
        return store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).OfType<X509Certificate2>().FirstOrDefault();
      }
    }
  }
}
