/*
 * Input for Prepare: a set of file models plus the raw certificate bytes.
 */
using System.Collections.Generic;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.AsyncSigning
{
    public interface ISbrRemoteSigningRequestData
    {
        IEnumerable<FileModel> Files { get; set; }

        byte[] Certificate { get; set; }
    }
}
