/*
 * Names a signature policy by one identifier string, which Sign writes into each signature.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy
{
    public interface ISignaturePolicy
    {
        string Identifier { get; }
    }
}
