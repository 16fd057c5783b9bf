/*
 * These tests build a signed XML document over two XBRL files for each signature policy. They then
 * check it by hand: each file reference digest is recomputed with SHA-256, and the RSA signature
 * is checked over the canonical SignedInfo using the certificate embedded in the document. Each
 * test instance makes its own temporary folder in the constructor and deletes it in Dispose. The
 * signed files are written there, and Verifies resolves reference URIs against that folder. A last
 * test checks the well-formedness and XBRL validators on broken, foreign-namespace and real XBRL
 * files.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;
using ZalmeVel.Dss.Desktop.Sbr.Services.Signing;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;

namespace Security.Tests
{
    /// <summary>
    /// The constructor and Dispose bracket each test, so every test gets its own empty folder,
    /// which is then deleted with its files.
    /// </summary>
    public class SigningTests : IDisposable
    {
        /// <summary>
        /// The single {0} placeholder becomes the text of the x element, inside a root in the xbrli
        /// namespace.
        /// </summary>
        public const string Xbrl = "<xbrli:xbrl xmlns:xbrli=\"http://www.xbrl.org/2003/instance\"><x>{0}</x></xbrli:xbrl>";

        public static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SigningTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        public static X509Certificate2 LoadSigner()
        {
            // The signer certificate and key come from data/signer.pfx under the test's base
            // directory, loaded with an exportable key.
            return new X509Certificate2(Path.Combine(DataFolder, "signer.pfx"), "test", X509KeyStorageFlags.Exportable);
        }

        private string Write(string name, string content)
        {
            // It returns the full path, which the tests hand to Sign and later overwrite to tamper
            // with a file.
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static XmlDocument Sign(string financialStatement, string auditStatement, ISignaturePolicy policy)
        {
            using (var financial = File.OpenRead(financialStatement))
            using (var audit = File.OpenRead(auditStatement))
            {
                // Only the bare file names go into the model. Those names become the reference
                // URIs that Verifies later joins to the folder.
                var output = new SbrAssuranceSignatureService().Sign(new SbrAssuranceSignatureModel
                {
                    FinancialStatement = new DocumentModel { Filename = Path.GetFileName(financialStatement), Content = financial },
                    AuditStatement = new DocumentModel { Filename = Path.GetFileName(auditStatement), Content = audit },
                    Certificate = new CertificateModel { Certificate = LoadSigner() },
                    Policy = policy,
                });
                // Keeping whitespace leaves the signed markup byte-for-byte as written, so
                // canonical SignedInfo matches what was signed.
                var document = new XmlDocument { PreserveWhitespace = true };
                document.Load(output);
                return document;
            }
        }

        // Mono cannot resolve a file name as URI, so the signature is checked by hand:
        // each file reference's digest against its file, and the SignatureValue over the canonical SignedInfo.
        public static bool Verifies(XmlDocument signature, string folder)
        {
            var signedXml = new SignedXml(signature);
            signedXml.LoadXml(signature.DocumentElement);
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                // URIs starting with "#" point to elements inside the signature document, not
                // files, so this loop skips them.
                if (reference.Uri.StartsWith("#"))
                {
                    continue;
                }

                using (var sha256 = SHA256.Create())
                {
                    // The file is hashed with SHA-256 and compared byte by byte with the stored
                    // DigestValue. The first mismatch returns false before any signature check.
                    var digest = sha256.ComputeHash(File.ReadAllBytes(Path.Combine(folder, reference.Uri)));
                    if (!digest.SequenceEqual(reference.DigestValue))
                    {
                        return false;
                    }
                }
            }

            var signedInfo = new XmlDocument { PreserveWhitespace = true };
            // The first SignedInfo in the XML-DSig namespace is copied into its own document so it
            // can be canonicalized alone.
            signedInfo.LoadXml(signature.GetElementsByTagName("SignedInfo", SignedXml.XmlDsigNamespaceUrl)[0].OuterXml);
            var canonicalization = new XmlDsigC14NTransform();
            canonicalization.LoadInput(signedInfo);
            var canonical = (Stream)canonicalization.GetOutput(typeof(Stream));
            // The public key comes from the certificate embedded in the signature, not from the
            // pfx file.
            var certificate = new X509Certificate2(Convert.FromBase64String(signature.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl)[0].InnerText));
            // It checks SHA-256 with PKCS#1 padding over the canonical bytes against the
            // SignatureValue parsed by SignedXml.
            return certificate.GetRSAPublicKey().VerifyData(canonical, signedXml.SignatureValue, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        [Fact]
        public void SignatureCoversBothFilesAndChecksWithTheCertificate()
        {
            var financial = Write("jaarrekening.xbrl", string.Format(Xbrl, "jaarrekening"));
            var audit = Write("verklaring.xbrl", string.Format(Xbrl, "verklaring"));

            var signature = Sign(financial, audit, new SignaturePolicy2_2());

            // The URI attribute of every Reference is collected so both bare file names can be
            // found.
            var uris = signature.GetElementsByTagName("Reference", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>().Select(e => e.GetAttribute("URI")).ToList();
            Assert.Contains("jaarrekening.xbrl", uris);
            Assert.Contains("verklaring.xbrl", uris);
            Assert.True(Verifies(signature, _folder));

            // Changing one character of the audit file breaks its digest. Then it is restored and
            // the financial file is changed, showing each file is covered on its own.
            File.WriteAllText(audit, string.Format(Xbrl, "verklaring!"));
            Assert.False(Verifies(signature, _folder));
            File.WriteAllText(audit, string.Format(Xbrl, "verklaring"));
            File.WriteAllText(financial, string.Format(Xbrl, "jaarrekening!"));
            Assert.False(Verifies(signature, _folder));
        }

        [Fact]
        public void EachPolicyPutsItsOwnIdentifierInsideWhatIsSigned()
        {
            var financial = Write("a.xbrl", string.Format(Xbrl, "a"));
            var audit = Write("b.xbrl", string.Format(Xbrl, "b"));

            // Each policy signs the same two files. The first Object element is taken as the one
            // holding the policy identifier.
            var identifiers = new ISignaturePolicy[] { new SignaturePolicy1_0(), new SignaturePolicy2_2() }.Select(policy =>
            {
                var signature = Sign(financial, audit, policy);
                var policyObject = (XmlElement)signature.GetElementsByTagName("Object", SignedXml.XmlDsigNamespaceUrl)[0];
                var references = signature.GetElementsByTagName("Reference", SignedXml.XmlDsigNamespaceUrl).Cast<XmlElement>();
                // A Reference with URI "#" plus the Object's Id puts the identifier inside
                // SignedInfo, which the SignatureValue covers.
                Assert.Contains(references, r => r.GetAttribute("URI") == "#" + policyObject.GetAttribute("Id"));
                Assert.True(Verifies(signature, _folder));
                return policyObject.InnerText;
            }).ToList();

            // Select and ToList keep the array order, so index 0 is policy 1.0 and index 1 is
            // policy 2.2.
            Assert.Equal(new SignaturePolicy1_0().Identifier, identifiers[0]);
            Assert.Equal(new SignaturePolicy2_2().Identifier, identifiers[1]);
            Assert.NotEqual(identifiers[0], identifiers[1]);
        }

        [Fact]
        public void ValidatorsRefuseBrokenXmlAndXmlThatIsNotXbrl()
        {
            // The unclosed element makes this file not well-formed XML.
            var broken = Write("broken.xml", "<xbrl><unclosed></xbrl>");
            var notXbrl = Write("other.xml", "<xbrl xmlns=\"urn:other\"/>");
            var xbrl = Write("good.xbrl", string.Format(Xbrl, "x"));

            Assert.False(new XmlWellFormedValidator().IsValid(broken));
            // A well-formed root in another namespace passes the plain XML check, but the XBRL
            // check must reject it.
            Assert.True(new XmlWellFormedValidator().IsValid(notXbrl));
            Assert.False(new XbrlBasicValidator().IsValid(notXbrl));
            // Only the root in the xbrli namespace, taken from the shared template, passes the
            // XBRL check.
            Assert.True(new XbrlBasicValidator().IsValid(xbrl));
        }
    }
}
