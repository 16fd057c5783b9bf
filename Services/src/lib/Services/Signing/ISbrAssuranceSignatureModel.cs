/*
 * Input for assurance signing: a certificate model, audit and financial statement documents,
 * further files to sign and a signature policy.
 */
using System.Collections.Generic;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ISbrAssuranceSignatureModel
    {
        ICertificateModel Certificate { get; set; }

        IDocumentModel AuditStatement { get; set; }

        IDocumentModel FinancialStatement { get; set; }

        /// <summary>
        /// Each extra entry uses the same document model as the two statements.
        /// </summary>
        List<IDocumentModel> ExtraFilesToSign { get; set; }

        ISignaturePolicy Policy { get; set; }
    }
}
