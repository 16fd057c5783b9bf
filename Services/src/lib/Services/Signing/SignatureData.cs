/*
 * Carries the documents to sign, as file descriptions, and the thumbprint naming the signing
 * certificate; no behaviour.
 */
using System.Collections.Generic;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class SignatureData : ISignatureData
    {
        public IDocument FinancialStatementDocument { get; set; }

        public IDocument AuditStatementDocument { get; set; }

        public List<IDocument> ExtraFilesToSign { get; set; }

        public string SigningCertificateThumbprint { get; set; }
    }
}
