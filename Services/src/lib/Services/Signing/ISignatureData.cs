/*
 * Signing input that refers to documents through IDocument and to the certificate only by its
 * thumbprint string. This differs from the assurance model, which holds a certificate model.
 */
using System.Collections.Generic;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ISignatureData
    {
        IDocument FinancialStatementDocument { get; set; }

        IDocument AuditStatementDocument { get; set; }

        List<IDocument> ExtraFilesToSign { get; set; }

        string SigningCertificateThumbprint { get; set; }
    }
}
