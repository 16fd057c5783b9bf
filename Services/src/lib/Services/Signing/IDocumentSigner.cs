/*
 * Signs the documents described by the signature data under the given policy and returns the
 * result as a stream.
 */
using System.IO;
using ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IDocumentSigner
    {
        Stream Sign(ISignatureData signatureData, ISignaturePolicy policy);
    }
}
