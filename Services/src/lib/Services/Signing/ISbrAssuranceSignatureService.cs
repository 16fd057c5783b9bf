/*
 * Signs an assurance model and returns the result as a stream.
 */
using System.IO;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ISbrAssuranceSignatureService
    {
        Stream Sign(ISbrAssuranceSignatureModel sbrAssuranceSignatureModel);
    }
}
