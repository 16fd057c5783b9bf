// Stand-in for EldoS SecureBlackbox (SBCryptoProv: cryptographic providers), which no package registry serves.
// The providers are only handed through by the calls: plain types.
namespace SBCryptoProv
{
    public class TElCustomCryptoProvider
    {
    }

    public class TElCustomCryptoProviderManager
    {
    }

    public class TElCustomCryptoKey
    {
    }
}

namespace SBJKS
{
    public delegate void TElJKSPasswordEvent(string Alias, ref string Password);

    public delegate void TElJKSAliasNeededEvent(SBX509.TElX509Certificate Cert, ref string Alias);
}
