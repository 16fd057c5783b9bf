// Stand-in for the NetLicense licensing library (NetLicense.Logic.Classes), which no package registry serves.
// It does the real check: a licence file is valid only when it names the product and its enveloped
// XML signature checks with the public key of the given certificate.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace NetLicense.Logic.Classes
{
    public static class LicenseValidator
    {
        public static bool IsValid(string path, string productName, X509Certificate2 certificate)
        {
            var license = new XmlDocument { PreserveWhitespace = true };
            license.Load(path);

            var product = license.DocumentElement?["Product"];
            if (license.DocumentElement?.Name != "License" || product == null || product.InnerText != productName)
            {
                return false;
            }

            var signatures = license.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures.Count != 1)
            {
                return false;
            }

            var signedXml = new SignedXml(license);
            signedXml.LoadXml((XmlElement)signatures[0]);
            if (signedXml.SignedInfo.References.Count != 1 || ((Reference)signedXml.SignedInfo.References[0]).Uri != string.Empty)
            {
                return false;
            }

            return signedXml.CheckSignature(certificate.PublicKey.Key);
        }
    }
}
