// Stand-in for EldoS SecureBlackbox (SBHashFunction: hashing and HMAC), which no package registry serves.
// Hashing is .NET's own.
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using SBCryptoProv;
using SBCustomCrypto;
using SBTypes;

namespace SBHashFunction
{
    public class TElHMACKeyMaterial : TElKeyMaterial
    {
    }

    public class TElHashFunction
    {
        private readonly int FAlgorithm;
        private MemoryStream FData = new MemoryStream();

        public TElHashFunction()
            : this(0x7104)
        {
        }

        public TElHashFunction(int Algorithm)
        {
            FAlgorithm = Algorithm;
        }

        // An OID's DER content (2.16.840.1.101.3.4.2.1 and the like) as .NET names it
        private static string OidName(byte[] OID)
        {
            var arcs = new System.Collections.Generic.List<long> { OID[0] / 40, OID[0] % 40 };
            long arc = 0;
            foreach (var b in OID.Skip(1))
            {
                arc = (arc << 7) | (b & 0x7Fu);
                if ((b & 0x80) == 0)
                {
                    arcs.Add(arc);
                    arc = 0;
                }
            }

            return string.Join(".", arcs);
        }

        private static HashAlgorithm FromOid(byte[] OID)
        {
            // Only SHA-1, MD5, SHA-256, SHA-384 and SHA-512 are matched here and in
            // SBStandIn.HashName. For any other digest, such as SHA-224, which SecureBlackbox
            // knows, IsAlgorithmSupported gives false, the OID form of GetDigestSizeBits gives 0,
            // and the number form throws ArgumentException.
            var name = new[] { "SHA1", "MD5", "SHA256", "SHA384", "SHA512" }.FirstOrDefault(n => CryptoConfig.MapNameToOID(n) == OidName(OID));
            return name == null ? null : HashAlgorithm.Create(name);
        }

        public TElHashFunction Clone()
        {
            var clone = new TElHashFunction(FAlgorithm);
            clone.Update(FData.ToArray());
            return clone;
        }

        public byte[] Finish() => SBStandIn.Hash(FAlgorithm, FData.ToArray());

        public static int GetDigestSizeBits(byte[] OID, TElCustomCryptoProvider CryptoProvider) => FromOid(OID)?.HashSize ?? 0;

        public static int GetDigestSizeBits(int Algorithm, TElCustomCryptoProvider CryptoProvider) => SBStandIn.HashAlgorithm(Algorithm).HashSize;

        public static int GetDigestSizeBits(byte[] OID, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider CryptoProvider) => GetDigestSizeBits(OID, CryptoProvider);

        public static int GetDigestSizeBits(int Algorithm, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider CryptoProvider) => GetDigestSizeBits(Algorithm, CryptoProvider);

        public static byte[] Hash(int Algorithm, byte[] Buffer) => SBStandIn.Hash(Algorithm, Buffer);

        public static byte[] Hash(int Algorithm, TElHMACKeyMaterial Key, byte[] Buffer)
        {
            using (var hmac = HMAC.Create("HMAC" + SBStandIn.HashName(Algorithm)))
            {
                hmac.Key = Key.FSecret;
                return hmac.ComputeHash(Buffer);
            }
        }

        public static byte[] Hash(int Algorithm, byte[] Buffer, int Offset, int Count) => Hash(Algorithm, SBStandIn.Part(Buffer, Offset, Count));

        public static byte[] Hash(int Algorithm, TElHMACKeyMaterial Key, byte[] Buffer, int Offset, int Count) => Hash(Algorithm, Key, SBStandIn.Part(Buffer, Offset, Count));

        public static bool IsAlgorithmSupported(byte[] OID, TElCustomCryptoProvider CryptoProvider) => FromOid(OID) != null;

        public static bool IsAlgorithmSupported(int Algorithm, TElCustomCryptoProvider CryptoProvider) => SBStandIn.HashName(Algorithm) != null;

        public static bool IsAlgorithmSupported(byte[] OID, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider CryptoProvider) => IsAlgorithmSupported(OID, CryptoProvider);

        public static bool IsAlgorithmSupported(int Algorithm, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider CryptoProvider) => IsAlgorithmSupported(Algorithm, CryptoProvider);

        public void Reset() => FData = new MemoryStream();

        public void Update(byte[] Buffer) => FData.Write(Buffer, 0, Buffer.Length);

        public void Update(byte[] Buffer, int StartIndex, int Count) => FData.Write(Buffer, StartIndex, Count);

        public void UpdateStream(Stream Stream, long Count) => Update(SBStandIn.Read(Stream, Count));
    }
}
