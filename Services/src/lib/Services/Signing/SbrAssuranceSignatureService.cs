/*
 * Builds an XML-DSig signature over a set of documents plus an embedded policy object, and returns
 * it as an XML stream. Sign starts from an empty document. Through AddDocumentReference it adds
 * one SHA-256 reference per document: financial statement, then audit statement, then any extras.
 * It adds an object holding the policy identifier with its own reference, attaches the signer's
 * certificate as key info, signs with RSA-SHA256, and serializes the Signature element as the
 * document's root.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class SbrAssuranceSignatureService : ISbrAssuranceSignatureService
    {
        private const string PolicyObjectId = "SignaturePolicy";

        public Stream Sign(ISbrAssuranceSignatureModel sbrAssuranceSignatureModel)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            var certificate = sbrAssuranceSignatureModel.Certificate.Certificate;
            // The certificate must carry an RSA private key; without one SigningKey is null and
            // ComputeSignature cannot sign.
            var signedXml = new SignedXml(document) { SigningKey = certificate.GetRSAPrivateKey() };
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;

            // References enter SignedInfo in call order, so reordering these lines changes the
            // signed output.
            AddDocumentReference(signedXml, sbrAssuranceSignatureModel.FinancialStatement);
            AddDocumentReference(signedXml, sbrAssuranceSignatureModel.AuditStatement);
            // A null extra-file list is treated as no extra files.
            foreach (var extraFile in sbrAssuranceSignatureModel.ExtraFilesToSign ?? new List<IDocumentModel>())
            {
                AddDocumentReference(signedXml, extraFile);
            }

            var policyElement = document.CreateElement("SignaturePolicyIdentifier");
            policyElement.InnerText = sbrAssuranceSignatureModel.Policy.Identifier;
            // The object's Id and the reference's "#" fragment both come from PolicyObjectId, so
            // the reference resolves to this object; changing one side alone breaks the signature.
            signedXml.AddObject(new DataObject(PolicyObjectId, null, null, policyElement));
            signedXml.AddReference(new Reference("#" + PolicyObjectId) { DigestMethod = SignedXml.XmlDsigSHA256Url });

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();

            // The document is still empty here, so the imported Signature element becomes its only
            // root; ImportNode copies the element into this document before it is appended.
            document.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            var output = new MemoryStream();
            document.Save(output);
            // Rewound so the caller reads the XML from the start.
            output.Position = 0;
            return output;
        }

        /// <summary>
        /// Each content stream must stay open and readable until ComputeSignature in Sign has run;
        /// the Uri is only written into the reference.
        /// </summary>
        private static void AddDocumentReference(SignedXml signedXml, IDocumentModel documentModel)
        {
            // Mono's SignedXml cannot resolve a file name as URI: the content is handed in as a stream
            signedXml.AddReference(new Reference(documentModel.Content)
            {
                Uri = documentModel.Filename,
                DigestMethod = SignedXml.XmlDsigSHA256Url,
            });
        }
    }
}
