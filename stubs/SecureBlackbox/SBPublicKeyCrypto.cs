// Stand-in for EldoS SecureBlackbox (SBPublicKeyCrypto: public-key material and operations), which no package
// registry serves.
using SBCustomCrypto;

namespace SBPublicKeyCrypto
{
    public class TElPublicKeyMaterial : TElKeyMaterial
    {
    }
}
