// Stand-in for EldoS SecureBlackbox (SBCustomCrypto: key material), which no package registry serves.
namespace SBCustomCrypto
{
    public class TElKeyMaterial
    {
    }
}
