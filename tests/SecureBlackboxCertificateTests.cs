/*
 * Awaits the Async wrappers of the SecureBlackbox certificate classes and checks what each
 * returns. Covered are certificate bytes and keys, chains, memory, file and Windows storages, the
 * validator with trusted and blocked storages, file retrievers, CRLs, the OCSP client, responses
 * and storage, and attribute certificates. Every test starts from the DER bytes of SigningTests'
 * signer, loaded into a new certificate by Certificate(). Out values come back in
 * ByRefParam.m_Value.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SBAttrCert;
using SBAttrCert.Async;
using SBCertRetriever;
using SBCertRetriever.Async;
using SBCertValidator;
using SBCertValidator.Async;
using SBCRL;
using SBCRL.Async;
using SBCRLStorage;
using SBCRLStorage.Async;
using SBCustomCertStorage;
using SBCustomCertStorage.Async;
using SBOCSPClient;
using SBOCSPClient.Async;
using SBOCSPStorage;
using SBOCSPStorage.Async;
using SBStringList;
using SBTypes;
using SBWinCertStorage;
using SBWinCertStorage.Async;
using SBX509;
using SBX509.Async;
using SBX509Ext;
using Xunit;

namespace Security.Tests
{
    // Certificates, storages, validation, revocation and attribute certificates: the library's wrappers, awaited, on the SecureBlackbox stand-in
    public class SecureBlackboxCertificateTests
    {
        /// <summary>
        /// Read once for the class; saved bytes are compared against it.
        /// </summary>
        private static readonly byte[] Der = SigningTests.LoadSigner().RawData;

        /// <summary>
        /// Each call builds a new certificate, so no test sees state left by another.
        /// </summary>
        private static async Task<TElX509Certificate> Certificate()
        {
            var certificate = new TElX509Certificate();
            await certificate.LoadFromBufferAsync(Der, 0, Der.Length);
            return certificate;
        }

        [Fact]
        public async Task CertificatesLoadSaveAndConvert()
        {
            var certificate = await Certificate();
            var buffer = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            // Saving gives back exactly the loaded DER bytes and their length.
            Assert.True(await certificate.SaveToBufferAsync(buffer, size));
            Assert.Equal(Der, buffer.m_Value);
            Assert.Equal(Der.Length, size.m_Value);

            // The key bytes are kept as given: loading returns 0 whatever the passphrase, and
            // saving hands the same three bytes back.
            Assert.Equal(0, await certificate.LoadKeyFromBufferPEMAsync(new byte[] { 1, 2, 3 }, "pass"));
            var key = new ByRefParam<byte[]>();
            Assert.True(await certificate.SaveKeyToBufferAsync(key, size));
            Assert.Equal(new byte[] { 1, 2, 3 }, key.m_Value);
            Assert.Equal(3, size.m_Value);

            // The converted .NET certificate must carry the signer's thumbprint.
            var converted = await certificate.ToX509Certificate2Async(false);
            Assert.Equal(SigningTests.LoadSigner().Thumbprint, converted.Thumbprint);
            Assert.Equal(1, await certificate.DetectCertFileFormatAsync(Der, 0, Der.Length));

            var chain = new TElX509CertificateChain();
            Assert.True(await chain.AddAsync(certificate));
            // The reason starts at -1, so the 0 checked below shows that validation wrote it.
            var reason = new ByRefParam<int>(-1);
            Assert.Equal(TSBCertificateValidity.cvSelfSigned, await chain.ValidateAsync(reason, DateTime.Now));
            Assert.Equal(0, reason.m_Value);
            // A date five years back is expected to fall outside the signer's validity, which
            // makes the same chain invalid.
            Assert.Equal(TSBCertificateValidity.cvInvalid, await chain.ValidateAsync(reason, DateTime.Now.AddYears(-5)));
        }

        [Fact]
        public async Task StoragesKeepTheirCertificatesAndBytes()
        {
            var certificate = await Certificate();
            var memory = new TElMemoryCertStorage();
            await memory.AddAsync(certificate, false);
            Assert.True(await memory.IsPresentAsync(certificate));
            // Index 0 holds the certificate just added.
            Assert.True((await memory.GetCertificatesAsync(0)).SameCertificate(certificate));
            // PEM load and save hand arbitrary bytes through unchanged, passphrase included.
            Assert.Equal(0, await memory.LoadFromBufferPEMAsync(new byte[] { 4, 5 }, "pass"));
            var buffer = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            Assert.True(await memory.SaveToBufferPEMAsync(buffer, size, "pass"));
            Assert.Equal(new byte[] { 4, 5 }, buffer.m_Value);
            // Removing index 0 empties the storage.
            await memory.RemoveAsync(0);
            Assert.False(await memory.IsPresentAsync(certificate));

            // GetTempFileName creates the file. The signer's bytes loaded as PKCS7 are saved back
            // unchanged.
            var path = Path.GetTempFileName();
            var file = new TElFileCertStorage();
            await file.LoadFromBufferPKCS7Async(Der);
            await file.SaveToFileAsync(path);
            Assert.Equal(Der, File.ReadAllBytes(path));
            File.Delete(path);

            var windows = new TElWinCertStorage();
            // Stores live in a static map shared by every TElWinCertStorage in the process, so
            // TestStore outlasts this instance until DeleteStore removes it.
            await windows.AddAsync(certificate, false, "TestStore", "TestContainer");
            var stores = new TElStringList();
            await windows.GetAvailableStoresAsync(stores, TSBStorageAccessType.satCurrentUser);
            Assert.Contains("TestStore", stores);
            Assert.Contains("TestContainer", await windows.ListKeyContainersAsync());
            await windows.DeleteStoreAsync("TestStore");
            // Refresh only reads stores this instance opened that still exist, so the deleted
            // store leaves the list empty instead of throwing.
            Assert.Null(await Record.ExceptionAsync(() => windows.RefreshAsync()));
            Assert.False(await windows.IsPresentAsync(certificate));
        }

        [Fact]
        public async Task ValidatorTrustsStoragesAndBlocksAndRetrieversReadFiles()
        {
            var certificate = await Certificate();
            var trusted = new TElMemoryCertStorage();
            await trusted.AddAsync(certificate, false);
            var validator = new TElX509CertificateValidator();
            var validity = new ByRefParam<TSBCertificateValidity>();
            var reason = new ByRefParam<int>();

            // With no trusted storage, the self-signed certificate is only reported as
            // self-signed.
            await validator.ValidateAsync(certificate, validity, reason);
            Assert.Equal(TSBCertificateValidity.cvSelfSigned, validity.m_Value);
            await validator.AddTrustedCertificatesAsync(trusted);
            await validator.ValidateAsync(certificate, validity, reason);
            Assert.Equal(TSBCertificateValidity.cvOk, validity.m_Value);
            // The storage is now both trusted and blocked, and the block wins.
            await validator.AddBlockedCertificatesAsync(trusted);
            await validator.ValidateAsync(certificate, validity, reason);
            Assert.Equal(TSBCertificateValidity.cvInvalid, validity.m_Value);

            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, Der);
            var retriever = new TElFileCertificateRetriever();
            // Support is asked with a file URI, but the retrieval below is given the plain path.
            Assert.True(await retriever.SupportsLocationAsync(TSBGeneralName.gnUniformResourceIdentifier, new Uri(path).AbsoluteUri));
            var retrieved = await retriever.RetrieveCertificateAsync(certificate, TSBGeneralName.gnUniformResourceIdentifier, path);
            Assert.True(retrieved.SameCertificate(certificate));
            File.Delete(path);
            // A missing file gives null, not an exception.
            Assert.Null(await retriever.RetrieveCertificateAsync(certificate, TSBGeneralName.gnUniformResourceIdentifier, path));
        }

        [Fact]
        public async Task RevocationListsAndOcspKeepWhatTheyAreGiven()
        {
            var certificate = await Certificate();
            var crl = await new TElCRLObjectFactory().CreateStandardCRLObjectAsync();
            Assert.False(await crl.IsPresentAsync(certificate));
            // The first entry added is at index 0, and its serial number matches the
            // certificate's.
            Assert.Equal(0, await crl.AddAsync(certificate));
            Assert.True(await crl.IsPresentAsync(certificate));
            Assert.Equal(certificate.WriteSerialNumber(), await crl.GetSerialNumbersAsync(0));
            Assert.True(await crl.RemoveAsync(certificate));
            // After the remove, the list is empty, so removing index 0 fails.
            Assert.False(await crl.RemoveAsync(0));

            var client = new TElFileOCSPClient();
            var request = new ByRefParam<byte[]>();
            Assert.Equal(0, await client.CreateRequestAsync(request));
            var serverResult = new ByRefParam<short>(-1);
            var reply = new ByRefParam<byte[]>();
            // The reply is the request bytes handed back, and the server result is set to 0 over
            // its preset -1.
            Assert.Equal(0, await client.PerformRequestAsync(serverResult, reply));
            Assert.Equal(request.m_Value, reply.m_Value);
            Assert.Equal(0, serverResult.m_Value);

            var response = new TElOCSPResponse();
            // Offset 1 and length 2 keep the bytes 8 and 7, which are what Save returns.
            await response.LoadAsync(new byte[] { 9, 8, 7, 6 }, 1, 2);
            var buffer = new ByRefParam<byte[]>();
            var size = new ByRefParam<int>();
            Assert.True(await response.SaveAsync(buffer, 0, size));
            Assert.Equal(new byte[] { 8, 7 }, buffer.m_Value);
            var storage = new TElOCSPResponseStorage();
            Assert.Equal(0, await storage.AddAsync(response));
            Assert.Equal(0, await storage.IndexOfAsync(response));

            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 0x30, 1 });
            // The file only has to exist: reading it gives a TElCertificateRevocationList, and
            // once the file is deleted the result is null.
            var retrieved = await new TElCustomCRLRetriever().GetCRLAsync(certificate, certificate, TSBGeneralName.gnUniformResourceIdentifier, path);
            Assert.IsType<TElCertificateRevocationList>(retrieved);
            File.Delete(path);
            Assert.Null(await new TElCustomCRLRetriever().GetCRLAsync(certificate, certificate, TSBGeneralName.gnUniformResourceIdentifier, path));
        }

        [Fact]
        public async Task AttributeCertificateValidatesOnceLoaded()
        {
            var attribute = new TElAttributeCertificate();
            var issuer = await Certificate();
            // An unloaded attribute certificate fails against the issuer; after loading the
            // signer's bytes it passes.
            Assert.False(await attribute.ValidateAsync(issuer));
            await attribute.LoadFromStreamAsync(new MemoryStream(Der));
            Assert.True(await attribute.ValidateAsync(issuer));
        }
    }
}
