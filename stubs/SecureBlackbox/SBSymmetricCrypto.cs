// Stand-in for EldoS SecureBlackbox (SBSymmetricCrypto: symmetric ciphers and keys), which no package registry serves.
namespace SBSymmetricCrypto
{
    public enum TSBSymmetricCryptoMode
    {
        cmDefault,
        cmECB,
        cmCBC,
        cmCTR,
        cmCFB8,
        cmGCM,
        cmCCM
    }
}
