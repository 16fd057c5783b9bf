/*
 * Describes a document by its file name, its name and a reference id string.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IDocument
    {
        string FileName { get; set; }

        string Name { get; set; }

        string ReferenceId { get; set; }
    }
}
