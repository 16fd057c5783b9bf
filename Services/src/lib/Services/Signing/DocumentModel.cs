/*
 * Pairs a document's file name with a stream of its content.
 */
using System.IO;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class DocumentModel : IDocumentModel
    {
        public string Filename { get; set; }

        public Stream Content { get; set; }
    }
}
