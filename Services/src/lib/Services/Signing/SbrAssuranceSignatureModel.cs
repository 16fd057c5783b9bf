/*
 * Gathers what one signing run needs: the signer's certificate, the audit and financial
 * statements, optional extra documents and the signature policy. SbrAssuranceSignatureService.Sign
 * reads every property.
 */
using System.Collections.Generic;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class SbrAssuranceSignatureModel : ISbrAssuranceSignatureModel
    {
        public ICertificateModel Certificate { get; set; }

        public IDocumentModel AuditStatement { get; set; }

        public IDocumentModel FinancialStatement { get; set; }

        public List<IDocumentModel> ExtraFilesToSign { get; set; }

        public ISignaturePolicy Policy { get; set; }
    }
}
