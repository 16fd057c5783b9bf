/*
 * State handed from Prepare to Sign, holding the hash, the document and the signature as byte
 * arrays.
 */
using ZalmeVel.Dss.Desktop.Sbr.Shared;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.AsyncSigning
{
    public interface ISigningRequestStateData
    {
        byte[] Hash { get; set; }

        byte[] Document { get; set; }

        byte[] Signature { get; set; }
    }
}
