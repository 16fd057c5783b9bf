/*
 * Pairs a file name with its content, given as a stream.
 */
using System.IO;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IDocumentModel
    {
        string Filename { get; set; }

        Stream Content { get; set; }
    }
}
