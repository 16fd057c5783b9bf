/*
 * Checks the Async wrappers of the SecureBlackbox key material, public-key, symmetric and hash
 * classes against .NET's own cryptography. Key parts round-trip, a generated key imports as a CSP
 * blob, key derivation matches Rfc2898DeriveBytes, CBC encryption matches Aes, and hashes match
 * SHA-256, SHA-1 and HMAC-SHA256.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SBCustomCrypto;
using SBCustomCrypto.Async;
using SBHashFunction;
using SBHashFunction.Async;
using SBPublicKeyCrypto;
using SBPublicKeyCrypto.Async;
using SBSymmetricCrypto;
using SBSymmetricCrypto.Async;
using SBTypes;
using Xunit;

namespace Security.Tests
{
    // Key material, public-key and symmetric crypto, hashing: the library's wrappers, awaited, on the SecureBlackbox stand-in
    public class SecureBlackboxCryptoTests
    {
        /// <summary>
        /// The bytes 0 to 39. At 40 bytes this is not a multiple of the 16-byte AES block, so
        /// encryption pads it.
        /// </summary>
        private static readonly byte[] Data = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();

        [Fact]
        public async Task KeyMaterialKeepsItsPartsAndGeneratesKeys()
        {
            var rsa = new TElRSAKeyMaterial();
            // The modulus is bytes 1,2,3 (offset 0, length 3) and the exponent is 1,0,1 (offset 1,
            // length 3, skipping the 9). The saved public key joins them: 1,2,3,1,0,1, six bytes.
            await rsa.LoadPublicAsync(new byte[] { 1, 2, 3 }, 0, 3, new byte[] { 9, 1, 0, 1 }, 1, 3);
            var buffer = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            await rsa.SavePublicAsync(buffer, 0, size);
            Assert.Equal(new byte[] { 1, 2, 3, 1, 0, 1 }, buffer.m_Value);
            Assert.Equal(6, size.m_Value);

            var ec = new TElECKeyMaterial();
            // The EC point's coordinates, 5 and 6,7, come back separately.
            await ec.ImportPublicKeyAsync(new byte[] { 5 }, 0, 1, new byte[] { 6, 7 }, 0, 2);
            var qx = new ByRefParam<byte[]>();
            var qy = new ByRefParam<byte[]>();
            await ec.ExportPublicKeyAsync(qx, 0, size, qy, 0, new ByRefParam<int>());
            Assert.Equal(new byte[] { 5 }, qx.m_Value);
            Assert.Equal(new byte[] { 6, 7 }, qy.m_Value);

            var generated = new TElKeyMaterial();
            // The saved stream is a CSP blob of a 1024-bit RSA key that includes the private part.
            await generated.GenerateAsync(1024);
            var saved = new MemoryStream();
            await generated.SaveAsync(saved);
            using (var key = new RSACryptoServiceProvider())
            {
                key.ImportCspBlob(saved.ToArray());
                Assert.Equal(1024, key.KeySize);
                Assert.False(key.PublicOnly);
            }

            var storage = new TElKeyMaterialStorage();
            await storage.AddAsync(generated);
            Assert.Same(generated, await storage.GetKeysAsync(0));

            var symmetric = new TElSymmetricKeyMaterial();
            var salt = Encoding("saltsalt");
            // 128 bits is 16 bytes, derived as Rfc2898DeriveBytes does from the same password,
            // salt and 1000 iterations. Only the first size bytes of the buffer are compared.
            await symmetric.DeriveKeyAsync(128, "password", salt, 1000);
            await symmetric.SaveAsync(buffer, 0, size);
            Assert.Equal(new Rfc2898DeriveBytes("password", salt, 1000).GetBytes(16), buffer.m_Value.Take(size.m_Value));
        }

        /// <summary>
        /// The name matches the System.Text.Encoding class, so the body spells that class out in
        /// full.
        /// </summary>
        private static byte[] Encoding(string text)
        {
            return System.Text.Encoding.UTF8.GetBytes(text);
        }

        [Fact]
        public async Task PublicKeyOperationsHandTheirInputBackAndVerifyIt()
        {
            var crypto = new TElRSAPublicKeyCrypto();
            var signature = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            // The signature over bytes 2 to 11 is those ten bytes themselves. Verifying bytes 3 to
            // 12 against it fails.
            await crypto.SignDetachedAsync(Data, 2, 10, signature, 0, size);
            Assert.Equal(Data.Skip(2).Take(10), signature.m_Value);
            Assert.Equal(TSBPublicKeyVerificationResult.pkvrSuccess, await crypto.VerifyDetachedAsync(Data, 2, 10, signature.m_Value, 0, size.m_Value));
            Assert.Equal(TSBPublicKeyVerificationResult.pkvrInvalidSignature, await crypto.VerifyDetachedAsync(Data, 3, 10, signature.m_Value, 0, size.m_Value));

            var dsa = new TElDSAPublicKeyCrypto();
            var r = new ByRefParam<byte[]>();
            var s = new ByRefParam<byte[]>();
            // Decoding splits the first 8 bytes into r (0 to 3) and s (4 to 7); encoding joins
            // them back.
            await dsa.DecodeSignatureAsync(Data, 0, 8, r, 0, new ByRefParam<int>(), s, 0, new ByRefParam<int>());
            Assert.Equal(Data.Take(4), r.m_Value);
            Assert.Equal(Data.Skip(4).Take(4), s.m_Value);
            await dsa.EncodeSignatureAsync(r.m_Value, 0, 4, s.m_Value, 0, 4, signature, 0, size);
            Assert.Equal(Data.Take(8), signature.m_Value.Take(size.m_Value));

            var factory = new TElPublicKeyCryptoFactory();
            // No class is registered for id 0 until DSA is; after that, the factory creates DSA
            // crypto for that id.
            Assert.False(await factory.IsAlgorithmSupportedAsync(0));
            await factory.RegisterClassAsync(new TElPublicKeyCrypto.MetaClass(typeof(TElDSAPublicKeyCrypto)));
            Assert.IsType<TElDSAPublicKeyCrypto>(await factory.CreateInstanceAsync(0));
        }

        [Fact]
        public async Task SymmetricCryptoIsAesWithAKeyAndHandsOnWithout()
        {
            var key = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            var iv = new byte[16];
            var crypto = new TElSymmetricCrypto();
            // The result equals .NET AES with its defaults of CBC and PKCS7 padding, with the same
            // key and a zero IV, so 40 bytes come out as 48.
            var encrypted = await crypto.EncryptAsync(0, key, iv, TSBSymmetricCryptoMode.cmCBC, Data);
            using (var aes = Aes.Create())
            {
                Assert.Equal(aes.CreateEncryptor(key, iv).TransformFinalBlock(Data, 0, Data.Length), encrypted);
            }

            Assert.Equal(Data, await crypto.DecryptAsync(0, key, iv, TSBSymmetricCryptoMode.cmCBC, encrypted));

            var output = new MemoryStream();
            // Without a key, the stream overload copies the data unchanged, and so does
            // KeyWrapEncrypt.
            await crypto.EncryptAsync(new MemoryStream(Data), output);
            Assert.Equal(Data, output.ToArray());
            Assert.Equal(Data, await new TElAESSymmetricCrypto().KeyWrapEncryptAsync(0, Data, key, iv, null));

            var keyLength = new ByRefParam<int>();
            var blockLength = new ByRefParam<int>();
            Assert.True(await new TElSymmetricCryptoFactory().GetDefaultKeyAndBlockLengthsAsync(0, keyLength, blockLength));
            Assert.Equal(16, blockLength.m_Value);
        }

        [Fact]
        public async Task HashFunctionsAreDotNetsHashes()
        {
            var hash = new TElHashFunction();
            // Ten bytes are passed directly and the other 30 through a stream over the same array.
            // The result equals SHA-256 of all 40 bytes, so the two updates are joined in order.
            await hash.UpdateAsync(Data, 0, 10);
            await hash.UpdateStreamAsync(new MemoryStream(Data, 10, 30), 0);
            Assert.Equal(SHA256.Create().ComputeHash(Data), await hash.FinishAsync());
            Assert.Equal(SHA1.Create().ComputeHash(Data), await hash.HashAsync(0x7101, Data));
            Assert.Equal(256, await hash.GetDigestSizeBitsAsync(new byte[] { 0x60, 0x86, 0x48, 0x01, 0x65, 0x03, 0x04, 0x02, 0x01 }, null));
            Assert.False(await hash.IsAlgorithmSupportedAsync(0x1234, null));

            var hmacKey = new TElHMACKeyMaterial();
            // The three key bytes are read from a stream. The keyed hash must equal HMAC-SHA256
            // with that key.
            await hmacKey.LoadAsync(new MemoryStream(new byte[] { 1, 2, 3 }), 0);
            Assert.Equal(new HMACSHA256(new byte[] { 1, 2, 3 }).ComputeHash(Data), await hash.HashAsync(0x7104, hmacKey, Data));
        }
    }
}
