/*
 * Supplies the version 2.2 policy URN as the signature policy identifier.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared.SbrSignaturePolicy
{
    public class SignaturePolicy2_2 : ISignaturePolicy
    {
        public string Identifier => "urn:sbr:signature-policy:xml:2.2";
    }
}
