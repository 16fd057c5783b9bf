/*
 * Supplies the version 1.0 policy URN as the signature policy identifier.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy
{
    public class SignaturePolicy1_0 : ISignaturePolicy
    {
        public string Identifier => "urn:sbr:signature-policy:xml:1.0";
    }
}
