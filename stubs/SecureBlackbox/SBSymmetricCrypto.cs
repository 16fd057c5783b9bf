// Stand-in for EldoS SecureBlackbox (SBSymmetricCrypto: symmetric ciphers and keys), which no package registry
// serves. Plain: the one-call ciphers with a key and IV are .NET's AES; key derivation is .NET's PBKDF1/PBKDF2;
// a cipher object, which is handed no key by these calls, and AES key wrap hand their input back unchanged.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SBCryptoProv;
using SBCustomCrypto;
using SBTypes;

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

    public enum TSBKeyDerivationAlgorithm
    {
        kdfPBKDF1,
        kdfPBKDF2
    }

    public class TElSymmetricKeyMaterial : TElKeyMaterial
    {
        internal byte[] FIV;

        public void DeriveKey(int Bits, string Password) => DeriveKey(Bits, Password, new byte[0]);

        public void DeriveKey(int Bits, string Password, byte[] Salt) => DeriveKey(Bits, Password, Salt, 1000);

        public void DeriveKey(int Bits, string Password, string Salt) => DeriveKey(Bits, Password, Encoding.UTF8.GetBytes(Salt));

        // PBKDF2 where the salt is long enough for it, else PBKDF1
        public void DeriveKey(int Bits, string Password, byte[] Salt, int Iterations) => FSecret = DeriveKeyMaterial(Bits, Password, Salt, Iterations, Salt.Length >= 8 ? TSBKeyDerivationAlgorithm.kdfPBKDF2 : TSBKeyDerivationAlgorithm.kdfPBKDF1);

        /// <summary>
        /// The HMACAlgorithm argument is ignored here, so PBKDF2 through Rfc2898DeriveBytes keeps
        /// its HMAC-SHA1 default whatever hash the caller asks for; SecureBlackbox uses the
        /// requested HMAC.
        /// </summary>
        public void DeriveKey(int Bits, string Password, byte[] Salt, int Iterations, int HMACAlgorithm) => DeriveKey(Bits, Password, Salt, Iterations);

        public static byte[] DeriveKeyMaterial(int Bits, string Password, byte[] Salt, int Iterations, TSBKeyDerivationAlgorithm Algorithm)
        {
            if (Algorithm == TSBKeyDerivationAlgorithm.kdfPBKDF2)
            {
                using (var pbkdf2 = new Rfc2898DeriveBytes(Password, Salt, Iterations))
                {
                    return pbkdf2.GetBytes(Bits / 8);
                }
            }

            return new PasswordDeriveBytes(Password, Salt, "SHA1", Iterations).GetBytes(Bits / 8);
        }

        public static byte[] DeriveKeyMaterial(int Bits, string Password, byte[] Salt, int Iterations, TSBKeyDerivationAlgorithm Algorithm, int HMACAlgorithm) => DeriveKeyMaterial(Bits, Password, Salt, Iterations, Algorithm);

        // A random key of that size
        public override void Generate(int Bits) => FSecret = SBStandIn.Random(Bits / 8);

        public void GenerateIV(int Bits) => FIV = SBStandIn.Random(Bits / 8);

        /// <summary>
        /// The encrypted key is stored as the secret without being decrypted, and hProv and
        /// hUserKey go unused; the result is false only when EncryptedKey is null.
        /// </summary>
        public bool ImportEncryptedSymmetricKeyWin32(byte[] EncryptedKey, int SymAlgorithm, int PKAlgorithm, byte[] SymAlgParams, IntPtr hProv, IntPtr hUserKey) => (FSecret = EncryptedKey) != null;

        public void Load(byte[] Buffer, int Index, int Size) => FSecret = SBStandIn.Part(Buffer, Index, Size);

        public void Save(ref byte[] Buffer, int Index, ref int Size) => SBStandIn.Put(FSecret, ref Buffer, Index, ref Size);
    }

    public class TElSymmetricCrypto
    {
        private static void Copy(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => SBStandIn.Put(SBStandIn.Part(InBuffer, InIndex, InSize), ref OutBuffer, OutIndex, ref OutSize);

        // .NET's AES with that key and IV, in ECB or (otherwise) CBC mode
        private static byte[] Aes(byte[] Key, byte[] IV, TSBSymmetricCryptoMode Mode, byte[] Buffer, bool encrypt)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = Key;
                aes.Mode = Mode == TSBSymmetricCryptoMode.cmECB ? CipherMode.ECB : CipherMode.CBC;
                aes.IV = IV ?? new byte[16];
                using (var transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(Buffer, 0, Buffer.Length);
                }
            }
        }

        public void Decrypt(Stream InStream, Stream OutStream, int InCount) => SBStandIn.Write(OutStream, SBStandIn.Read(InStream, InCount));

        /// <summary>
        /// AlgID is ignored: every algorithm is run as AES, so a non-AES algorithm ID still gets
        /// AES output, unlike SecureBlackbox, which picks the cipher from the ID.
        /// </summary>
        public static byte[] Decrypt(int AlgID, byte[] Key, byte[] IV, TSBSymmetricCryptoMode Mode, byte[] Buffer) => Aes(Key, IV, Mode, Buffer, false);

        public void Decrypt(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public static byte[] Decrypt(int AlgID, byte[] Key, byte[] IV, TSBSymmetricCryptoMode Mode, byte[] Buffer, int Offset, int Count) => Decrypt(AlgID, Key, IV, Mode, SBStandIn.Part(Buffer, Offset, Count));

        public void DecryptAEAD(byte[] AssociatedData, int ADataIndex, int ADataSize, byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void DecryptUpdate(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void DecryptUpdateWin32(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void Encrypt(Stream InStream, Stream OutStream) => SBStandIn.Write(OutStream, SBStandIn.Read(InStream, 0));

        public static byte[] Encrypt(int AlgID, byte[] Key, byte[] IV, TSBSymmetricCryptoMode Mode, byte[] Buffer) => Aes(Key, IV, Mode, Buffer, true);

        public void Encrypt(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public static byte[] Encrypt(int AlgID, byte[] Key, byte[] IV, TSBSymmetricCryptoMode Mode, byte[] Buffer, int Offset, int Count) => Encrypt(AlgID, Key, IV, Mode, SBStandIn.Part(Buffer, Offset, Count));

        public void EncryptAEAD(byte[] AssociatedData, int ADataIndex, int ADataSize, byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void EncryptUpdate(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        // Each update hands its whole input on: nothing is left at the end
        public void FinalizeDecryption(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => SBStandIn.Put(new byte[0], ref OutBuffer, OutIndex, ref OutSize);

        public void FinalizeEncryption(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => SBStandIn.Put(new byte[0], ref OutBuffer, OutIndex, ref OutSize);

        // Updates keep no state between them: there is nothing to start
        public void InitializeDecryption()
        {
        }

        public void InitializeEncryption()
        {
        }
    }

    public class TElAESSymmetricCrypto : TElSymmetricCrypto
    {
        // RFC 3394's default initial value
        public static byte[] GetDefaultKeyWrapIV() => new byte[] { 0xA6, 0xA6, 0xA6, 0xA6, 0xA6, 0xA6, 0xA6, 0xA6 };

        public static byte[] KeyWrapDecrypt(int Algorithm, byte[] EncryptedWrappedKey, byte[] KeyEncryptionKey, byte[] IV, TElCustomCryptoProviderManager Manager) => SBStandIn.Copy(EncryptedWrappedKey);

        public static byte[] KeyWrapEncrypt(int Algorithm, byte[] WrappedKey, byte[] KeyEncryptionKey, byte[] IV, TElCustomCryptoProviderManager Manager) => SBStandIn.Copy(WrappedKey);
    }

    public class TElGOST28147SymmetricCrypto : TElSymmetricCrypto
    {
    }

    public class TElRC4SymmetricCrypto : TElSymmetricCrypto
    {
    }

    public class TElSymmetricCryptoFactory
    {
        /// <summary>
        /// The OID (or algorithm ID) and the mode are ignored: every call returns a plain
        /// TElSymmetricCrypto that copies its input, rather than a cipher for that algorithm.
        /// </summary>
        public TElSymmetricCrypto CreateInstance(byte[] OID, TSBSymmetricCryptoMode Mode) => new TElSymmetricCrypto();

        public TElSymmetricCrypto CreateInstance(int Alg, TSBSymmetricCryptoMode Mode) => new TElSymmetricCrypto();

        public TElSymmetricCrypto CreateInstance(int Alg, int Mac, TSBSymmetricCryptoMode Mode) => new TElSymmetricCrypto();

        // .NET's AES defaults
        public bool GetDefaultKeyAndBlockLengths(byte[] OID, ref int KeyLen, ref int BlockLen)
        {
            using (var aes = Aes.Create())
            {
                KeyLen = aes.KeySize / 8;
                BlockLen = aes.BlockSize / 8;
                return true;
            }
        }

        public bool GetDefaultKeyAndBlockLengths(int Alg, ref int KeyLen, ref int BlockLen) => GetDefaultKeyAndBlockLengths((byte[])null, ref KeyLen, ref BlockLen);

        /// <summary>
        /// Returns true for any OID, including unknown ones, where the real factory reports whether
        /// it has that algorithm.
        /// </summary>
        public bool IsAlgorithmSupported(byte[] OID) => true;

        public bool IsAlgorithmSupported(int Alg) => true;
    }
}
