/*
 * Checks that the licence validator rejects both a missing licence and one signed by SigningTests'
 * signer, and that SettingsReader gives null for an unset key and text for a stored bool.
 * WriteLicense builds the signed XML that the first test saves where Constants.LicenseFilePath
 * expands to, with APPDATA pointed at a throwaway folder.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;
using ZalmeVel.Dss.Desktop.Sbr.Services.LicenseValidation;
using ZalmeVel.Dss.Desktop.Sbr.Services.Signing;
using ZalmeVel.Dss.Desktop.Sbr.Shared;

namespace Security.Tests
{
    public class LicenseAndSettingsTests
    {
        // A licence for this product, signed by a certificate that is not the licence certificate
        internal static void WriteLicense(string path, X509Certificate2 signer)
        {
            // Whitespace is kept so the saved file has the same bytes the signature digest was
            // computed over.
            var license = new XmlDocument { PreserveWhitespace = true };
            license.LoadXml("<License><Product>" + Constants.ProductName + "</Product><Customer>Test</Customer></License>");
            var signedXml = new SignedXml(license) { SigningKey = signer.GetRSAPrivateKey() };
            // An empty URI references the whole document, and the enveloped transform leaves the
            // Signature element out of that digest, so it can be appended afterwards.
            var reference = new Reference(string.Empty);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            license.DocumentElement.AppendChild(license.ImportNode(signedXml.GetXml(), true));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            license.Save(path);
        }

        [Fact]
        public void LicenseValidatorRefusesAMissingLicenseAndOneTheLicenseCertificateDidNotSign()
        {
            var appData = Environment.GetEnvironmentVariable("APPDATA");
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The licence path is expanded from environment variables, so a fresh APPDATA makes it
            // point into an empty folder and leaves the user's own licence untouched; finally
            // restores the old value.
            Environment.SetEnvironmentVariable("APPDATA", folder);
            try
            {
                var validator = new ZalmeVelLicenseValidator();
                Assert.False(validator.IsLicenseValid());

                var path = Environment.ExpandEnvironmentVariables(Constants.LicenseFilePath);
                WriteLicense(path, SigningTests.LoadSigner());
                Assert.True(File.Exists(path));
                // The file now exists, so this refusal comes from the signature check and not from
                // a missing file; AllowedModule follows the same verdict.
                Assert.False(validator.IsLicenseValid());
                Assert.False(validator.AllowedModule("Sbr"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("APPDATA", appData);
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void SettingsReaderReturnsNullForAnAbsentKeyAndTheValueThatWasSet()
        {
            var reader = new SettingsReader();
            // A random key is certain to be absent. The test does not remove it afterwards.
            var key = "Test" + Guid.NewGuid().ToString("N");

            Assert.Null(reader.GetSetting(key));
            reader.SetSetting(key, false);
            // The bool comes back as its text, "False".
            Assert.Equal("False", reader.GetSetting(key));
        }
    }
}
