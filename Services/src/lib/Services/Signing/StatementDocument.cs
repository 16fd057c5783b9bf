/*
 * Holds the same three document strings as FinancialStatementDocument: file name, name and
 * reference id.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class StatementDocument : IDocument
    {
        public string FileName { get; set; }

        public string Name { get; set; }

        public string ReferenceId { get; set; }
    }
}
