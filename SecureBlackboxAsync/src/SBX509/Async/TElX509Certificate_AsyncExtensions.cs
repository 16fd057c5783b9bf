/*
 * Exposes TElX509Certificate operations as awaitable extension methods by handing each synchronous
 * call to Task.Run, so loading, saving, hashing and validation run on a thread-pool thread rather
 * than on the caller's. Every wrapper forwards its arguments unchanged and, where it declares
 * Task<T>, completes with the value of the wrapped call. Calling a wrapper does not throw; an
 * exception from the wrapped call is stored in the returned task and rethrown on await. That
 * includes a NullReferenceException from a null certificate on an instance call. Values that the
 * synchronous API writes through ref or out parameters go into the m_Value field of the ByRefParam
 * holders, so those fields are settled only after the task finishes. No locking is added here, so
 * the caller orders calls on one certificate, for example awaiting a load before starting a save.
 */
using System.Threading.Tasks;
using SBTypes;
using SBSymmetricCrypto;
using SBASN1Tree;
using SBCMSClasses;
using SBEncryptedPackageInfoBussinessObject;
using SBCMSControls;
using SBX509Ext;
using SBCustomCertStorage;
using SBPublicKeyCrypto;
using SBProvOptionList;
using SBPFXExtendedInfoBusinessObject;
using SBCryptoProv;
using SBMPKIXCommon;
using SBLDAPCommon;
using SBInitDone;
using SBPEMUtils;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System;

namespace SBX509.Async
{
    /// <summary>
    /// The class is static so that each method can be an extension method: writing
    /// cert.LoadFromBufferAsync(data) passes cert as obj. C# allows an extension call on a null
    /// reference, so a null certificate goes unnoticed at the call site. For instance wrappers it
    /// surfaces only when the delegate runs, as a faulted task.
    /// </summary>
    public static class TElX509Certificate_AsyncExtensions
    {
        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="Clone(TElCustomCryptoProvider)"]/*' />
        public static Task CloneAsync(this TElX509Certificate obj, TElX509Certificate Dest, TElCustomCryptoProvider CryptoProvider)
        {
            // The lambda captures Dest and CryptoProvider by reference, so the worker thread uses
            // the same objects the caller holds and the wrapper copies neither. Leave Dest alone
            // until this task is awaited.
            return Task.Run(() => obj.Clone(Dest, CryptoProvider));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="Clone(Boolean)"]/*' />
        public static Task CloneAsync(this TElX509Certificate obj, TElX509Certificate Dest, bool CopyPrivateKey)
        {
            // CopyPrivateKey is forwarded as given, and the bool picks this overload over the
            // provider overload above. The returned Task exposes no value, only completion or
            // failure.
            return Task.Run(() => obj.Clone(Dest, CopyPrivateKey));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectCertFileFormat(Stream)"]/*' />
        public static Task<int> DetectCertFileFormatAsync(this TElX509Certificate obj, Stream Stream)
        {
            // This calls the static DetectCertFileFormat, so the answer depends only on Stream.
            // The stream is used on a pool thread, so do not read, write or seek it elsewhere
            // until the task has completed.
            return Task.Run(() => TElX509Certificate.DetectCertFileFormat(Stream));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectCertFileFormat(String)"]/*' />
        public static Task<int> DetectCertFileFormatAsync(this TElX509Certificate obj, string FileName)
        {
            // FileName is passed as given. Any exception from the static call is held by the
            // returned task and rethrown on await, not thrown from this method.
            return Task.Run(() => TElX509Certificate.DetectCertFileFormat(FileName));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectCertFileFormat(Byte[], Int32, Int32)"]/*' />
        public static Task<int> DetectCertFileFormatAsync(this TElX509Certificate obj, byte[] Buffer, int Index, int Size)
        {
            // Index and Size select the slice of Buffer given to the static detector. The array is
            // captured by reference, so changing its contents before the worker runs changes what
            // is examined.
            return Task.Run(() => TElX509Certificate.DetectCertFileFormat(Buffer, Index, Size));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectKeyFileFormat(Stream, String)"]/*' />
        public static Task<int> DetectKeyFileFormatAsync(this TElX509Certificate obj, Stream Stream, string Password)
        {
            // This is the key-detection counterpart of the stream detector above, with Password
            // passed alongside the stream. As with the other detector wrappers, only the arguments
            // reach the static call.
            return Task.Run(() => TElX509Certificate.DetectKeyFileFormat(Stream, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectKeyFileFormat(String, String)"]/*' />
        public static Task<int> DetectKeyFileFormatAsync(this TElX509Certificate obj, string FileName, string Password)
        {
            // The path and the password strings are captured once and read when the worker thread
            // runs the static call.
            return Task.Run(() => TElX509Certificate.DetectKeyFileFormat(FileName, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="DetectKeyFileFormat(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> DetectKeyFileFormatAsync(this TElX509Certificate obj, byte[] Buffer, int Index, int Size, string Password)
        {
            // Index, Size and Password are forwarded untouched. The wrapper checks no range
            // itself, so a bad range can only be reported by the static call, through the task.
            return Task.Run(() => TElX509Certificate.DetectKeyFileFormat(Buffer, Index, Size, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="FromX509Certificate2(X509Certificate2)"]/*' />
        public static Task FromX509Certificate2Async(this TElX509Certificate obj, X509Certificate2 Cert)
        {
            // Cert is read on the worker thread, so keep it alive and undisposed until the task
            // has completed.
            return Task.Run(() => obj.FromX509Certificate2(Cert));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="FromX509Certificate2(X509Certificate2, Boolean)"]/*' />
        public static Task FromX509Certificate2Async(this TElX509Certificate obj, X509Certificate2 Cert, bool SubstituteCryptoProvider)
        {
            // This is the same import with SubstituteCryptoProvider forwarded as given. The task
            // carries no value, only completion or failure.
            return Task.Run(() => obj.FromX509Certificate2(Cert, SubstituteCryptoProvider));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetCertificateHash(Int32)"]/*' />
        public static Task<byte[]> GetCertificateHashAsync(this TElX509Certificate obj, int Alg)
        {
            // Alg is a caller-chosen int passed straight through. The byte array returned by
            // GetCertificateHash becomes the task result without being copied.
            return Task.Run(() => obj.GetCertificateHash(Alg));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetDHParams(Byte[], Int32, Byte[], Int32, Byte[], Int32)"]/*' />
        public static Task<bool> GetDHParamsAsync(this TElX509Certificate obj, ByRefParam<byte[]> DHP, ByRefParam<int> DHPSize, ByRefParam<byte[]> DHG, ByRefParam<int> DHGSize, ByRefParam<byte[]> DHY, ByRefParam<int> DHYSize)
        {
            // Each of the six holders is passed by ref to its m_Value field, so the current
            // contents go in and whatever GetDHParams writes comes back in the same fields. The
            // bool it returns is the task result. Read the holders only after awaiting, since
            // until then they may still hold the input values.
            return Task.Run(() => obj.GetDHParams(ref DHP.m_Value, ref DHPSize.m_Value, ref DHG.m_Value, ref DHGSize.m_Value, ref DHY.m_Value, ref DHYSize.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetDSSParams(Byte[], Int32, Byte[], Int32, Byte[], Int32, Byte[], Int32)"]/*' />
        public static Task<bool> GetDSSParamsAsync(this TElX509Certificate obj, ByRefParam<byte[]> DSSP, ByRefParam<int> DSSPSize, ByRefParam<byte[]> DSSQ, ByRefParam<int> DSSQSize, ByRefParam<byte[]> DSSG, ByRefParam<int> DSSGSize, ByRefParam<byte[]> DSSY, ByRefParam<int> DSSYSize)
        {
            // Eight holders are passed by ref in the order P, Q, G, Y, each size holder right
            // after its array. Swapping two holders at the call site swaps what gets written into
            // them, and nothing here would catch it.
            return Task.Run(() => obj.GetDSSParams(ref DSSP.m_Value, ref DSSPSize.m_Value, ref DSSQ.m_Value, ref DSSQSize.m_Value, ref DSSG.m_Value, ref DSSGSize.m_Value, ref DSSY.m_Value, ref DSSYSize.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetFriendlyName()"]/*' />
        public static Task<string> GetFriendlyNameAsync(this TElX509Certificate obj)
        {
            // The string from GetFriendlyName is the task result. A SetFriendlyNameAsync still
            // running on the same certificate is not waited for, so await that first if the new
            // name is wanted.
            return Task.Run(() => obj.GetFriendlyName());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetFullPublicKeyInfo()"]/*' />
        public static Task<byte[]> GetFullPublicKeyInfoAsync(this TElX509Certificate obj)
        {
            // The byte array from GetFullPublicKeyInfo is returned as the task result exactly as
            // the call produced it.
            return Task.Run(() => obj.GetFullPublicKeyInfo());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetHashMD5()"]/*' />
        public static Task<TMessageDigest128> GetHashMD5Async(this TElX509Certificate obj)
        {
            // This takes no arguments, and the TMessageDigest128 from GetHashMD5 is handed back
            // unchanged as the task result.
            return Task.Run(() => obj.GetHashMD5());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetHashSHA1()"]/*' />
        public static Task<TMessageDigest160> GetHashSHA1Async(this TElX509Certificate obj)
        {
            // Starting several hash wrappers at once on one certificate puts them on separate pool
            // threads with no locking between them. Results are still returned per task.
            return Task.Run(() => obj.GetHashSHA1());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetHashSHA256()"]/*' />
        public static Task<TMessageDigest256> GetHashSHA256Async(this TElX509Certificate obj)
        {
            // The TMessageDigest256 from GetHashSHA256 becomes the task result. As with the other
            // hashes, await any pending load first so the digest covers the loaded data.
            return Task.Run(() => obj.GetHashSHA256());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetKeyHashSHA1()"]/*' />
        public static Task<TMessageDigest160> GetKeyHashSHA1Async(this TElX509Certificate obj)
        {
            // GetKeyHashSHA1 runs on the worker thread, and its TMessageDigest160 is the task
            // result.
            return Task.Run(() => obj.GetKeyHashSHA1());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetKeyHashSHA256()"]/*' />
        public static Task<TMessageDigest256> GetKeyHashSHA256Async(this TElX509Certificate obj)
        {
            // The TMessageDigest256 from GetKeyHashSHA256 is passed back unchanged.
            return Task.Run(() => obj.GetKeyHashSHA256());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetPublicKeyBlob(Byte[])"]/*' />
        public static Task GetPublicKeyBlobAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, GetPublicKeyBlob cannot see the holder's previous array. C#
            // requires it to assign Buffer.m_Value before any normal return, so a successfully
            // awaited task always leaves a value there.
            return Task.Run(() => obj.GetPublicKeyBlob(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetPublicKeyBlob(Byte[], Int32)"]/*' />
        public static Task<bool> GetPublicKeyBlobAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Unlike the out form above, Buffer and Size go in by ref, so the values already in
            // the holders are visible to GetPublicKeyBlob. The bool it returns is the task result.
            return Task.Run(() => obj.GetPublicKeyBlob(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetPublicKeySize()"]/*' />
        public static Task<int> GetPublicKeySizeAsync(this TElX509Certificate obj)
        {
            // The int from GetPublicKeySize becomes the task result unchanged.
            return Task.Run(() => obj.GetPublicKeySize());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetRSAParams(Byte[], Int32, Byte[], Int32)"]/*' />
        public static Task<bool> GetRSAParamsAsync(this TElX509Certificate obj, ByRefParam<byte[]> RSAModulus, ByRefParam<int> RSAModulusSize, ByRefParam<byte[]> RSAPublicKey, ByRefParam<int> RSAPublicKeySize)
        {
            // The modulus holder and the public-key holder are passed by ref in that order, each
            // followed by its size holder. All four are written on the worker thread, and the bool
            // result arrives through the task.
            return Task.Run(() => obj.GetRSAParams(ref RSAModulus.m_Value, ref RSAModulusSize.m_Value, ref RSAPublicKey.m_Value, ref RSAPublicKeySize.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="GetZIPCertIdentifier()"]/*' />
        public static Task<byte[]> GetZIPCertIdentifierAsync(this TElX509Certificate obj)
        {
            // The byte array from GetZIPCertIdentifier is returned as is, with no copy made by the
            // wrapper.
            return Task.Run(() => obj.GetZIPCertIdentifier());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="Invalidate()"]/*' />
        public static Task InvalidateAsync(this TElX509Certificate obj)
        {
            // Invalidate runs on a pool thread and nothing orders it against other tasks on this
            // certificate. Await it before starting calls that must see its effect.
            return Task.Run(() => obj.Invalidate());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="IsKeyValid()"]/*' />
        public static Task<bool> IsKeyValidAsync(this TElX509Certificate obj)
        {
            // IsKeyValid's bool becomes the task result. Start this only after any key-loading
            // task on the same certificate has been awaited.
            return Task.Run(() => obj.IsKeyValid());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="KeyCorresponds(Byte[])"]/*' />
        public static Task<bool> KeyCorrespondsAsync(this TElX509Certificate obj, byte[] KeyBuffer)
        {
            // KeyBuffer is captured by reference, so KeyCorresponds sees the array contents as
            // they are when the worker runs, not as they were when this method was called.
            return Task.Run(() => obj.KeyCorresponds(KeyBuffer));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBuffer(Byte[])"]/*' />
        public static Task LoadFromBufferAsync(this TElX509Certificate obj, byte[] Buffer)
        {
            // The whole array is handed to LoadFromBuffer. Await this before any save, hash or
            // validate wrapper on the same certificate, because those run on their own pool
            // threads and nothing here orders them.
            return Task.Run(() => obj.LoadFromBuffer(Buffer));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBuffer(Byte[], Int32, Int32)"]/*' />
        public static Task LoadFromBufferAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count)
        {
            // StartIndex and Count pick the part of Buffer to load. Both are forwarded as given,
            // and the wrapper validates neither.
            return Task.Run(() => obj.LoadFromBuffer(Buffer, StartIndex, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferAuto(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadFromBufferAutoAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // Password is forwarded together with the slice, and the int from LoadFromBufferAuto
            // becomes the task result unchanged.
            return Task.Run(() => obj.LoadFromBufferAuto(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferPEM(Byte[], String)"]/*' />
        public static Task<int> LoadFromBufferPEMAsync(this TElX509Certificate obj, byte[] Buffer, string PassPhrase)
        {
            // PassPhrase goes through with the whole buffer, and the int returned by
            // LoadFromBufferPEM is the task result.
            return Task.Run(() => obj.LoadFromBufferPEM(Buffer, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferPEM(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadFromBufferPEMAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Passphrase)
        {
            // This is the slice form of the PEM load: StartIndex, Count and Passphrase are passed
            // through in that order.
            return Task.Run(() => obj.LoadFromBufferPEM(Buffer, StartIndex, Count, Passphrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferPFX(Byte[], String)"]/*' />
        public static Task<int> LoadFromBufferPFXAsync(this TElX509Certificate obj, byte[] Buffer, string Password)
        {
            // Buffer and Password are captured once and read by LoadFromBufferPFX on the worker
            // thread, and its int becomes the task result.
            return Task.Run(() => obj.LoadFromBufferPFX(Buffer, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferPFX(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadFromBufferPFXAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // This is the slice form of the PFX load. Changes to Buffer made before the worker
            // starts are visible to the call, since the array is not copied.
            return Task.Run(() => obj.LoadFromBufferPFX(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferSPC(Byte[])"]/*' />
        public static Task<int> LoadFromBufferSPCAsync(this TElX509Certificate obj, byte[] Buffer)
        {
            // The whole buffer goes to LoadFromBufferSPC, and its int is the task result.
            return Task.Run(() => obj.LoadFromBufferSPC(Buffer));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromBufferSPC(Byte[], Int32, Int32)"]/*' />
        public static Task<int> LoadFromBufferSPCAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count)
        {
            // StartIndex and Count are forwarded untouched to LoadFromBufferSPC, and its int is
            // returned through the task.
            return Task.Run(() => obj.LoadFromBufferSPC(Buffer, StartIndex, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromFileAuto(String, String)"]/*' />
        public static Task<int> LoadFromFileAutoAsync(this TElX509Certificate obj, string Filename, string Password)
        {
            // Filename and Password are forwarded as given. Any exception from LoadFromFileAuto is
            // rethrown at the await.
            return Task.Run(() => obj.LoadFromFileAuto(Filename, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromStream(Stream, Int32)"]/*' />
        public static Task LoadFromStreamAsync(this TElX509Certificate obj, Stream Stream, int Count)
        {
            // Count is forwarded with the stream. The stream is used on the pool thread, so do not
            // touch it until the task has completed.
            return Task.Run(() => obj.LoadFromStream(Stream, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromStreamAuto(Stream, String, Int32)"]/*' />
        public static Task<int> LoadFromStreamAutoAsync(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // The parameter order matches the synchronous call, with Password before Count. The
            // int result is passed back through the task.
            return Task.Run(() => obj.LoadFromStreamAuto(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromStreamPEM(Stream, String, Int32)"]/*' />
        public static Task<int> LoadFromStreamPEMAsync(this TElX509Certificate obj, Stream Stream, string PassPhrase, int Count)
        {
            // PassPhrase and Count go to LoadFromStreamPEM in that order, and its int becomes the
            // task result.
            return Task.Run(() => obj.LoadFromStreamPEM(Stream, PassPhrase, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromStreamPFX(Stream, String, Int32)"]/*' />
        public static Task<int> LoadFromStreamPFXAsync(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // Stream, Password and Count are forwarded to LoadFromStreamPFX. The stream must stay
            // open until the task finishes.
            return Task.Run(() => obj.LoadFromStreamPFX(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadFromStreamSPC(Stream, Int32)"]/*' />
        public static Task<int> LoadFromStreamSPCAsync(this TElX509Certificate obj, Stream Stream, int Count)
        {
            // Only the stream and Count are forwarded, and the int from LoadFromStreamSPC is the
            // task result.
            return Task.Run(() => obj.LoadFromStreamSPC(Stream, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBuffer(Byte[])"]/*' />
        public static Task LoadKeyFromBufferAsync(this TElX509Certificate obj, byte[] Buffer)
        {
            // LoadKeyFromBuffer works on the certificate shared with the caller. Any certificate
            // load on the same object should be awaited before this starts, so the two calls do
            // not run side by side.
            return Task.Run(() => obj.LoadKeyFromBuffer(Buffer));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBuffer(Byte[], Int32, Int32)"]/*' />
        public static Task LoadKeyFromBufferAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count)
        {
            // StartIndex and Count pick the key bytes within Buffer and are passed through without
            // checks.
            return Task.Run(() => obj.LoadKeyFromBuffer(Buffer, StartIndex, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferAuto(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadKeyFromBufferAutoAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // The slice and Password are forwarded, and the int from LoadKeyFromBufferAuto becomes
            // the task result.
            return Task.Run(() => obj.LoadKeyFromBufferAuto(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferMS(Byte[])"]/*' />
        public static Task<int> LoadKeyFromBufferMSAsync(this TElX509Certificate obj, byte[] Buffer)
        {
            // The whole buffer goes to LoadKeyFromBufferMS, and the int it returns is passed back
            // unchanged.
            return Task.Run(() => obj.LoadKeyFromBufferMS(Buffer));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferMS(Byte[], Int32, Int32)"]/*' />
        public static Task<int> LoadKeyFromBufferMSAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count)
        {
            // This is the slice form of the MS key load, with the slice arguments forwarded as
            // given.
            return Task.Run(() => obj.LoadKeyFromBufferMS(Buffer, StartIndex, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferNET(Byte[], String)"]/*' />
        public static Task<int> LoadKeyFromBufferNETAsync(this TElX509Certificate obj, byte[] Buffer, string Password)
        {
            // Buffer and Password go to LoadKeyFromBufferNET, and its int becomes the task result.
            return Task.Run(() => obj.LoadKeyFromBufferNET(Buffer, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferNET(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadKeyFromBufferNETAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // This is the slice form of the NET key load, with Password forwarded after StartIndex
            // and Count.
            return Task.Run(() => obj.LoadKeyFromBufferNET(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPEM(Byte[], String)"]/*' />
        public static Task<int> LoadKeyFromBufferPEMAsync(this TElX509Certificate obj, byte[] Buffer, string PassPhrase)
        {
            // PassPhrase goes through with the whole buffer, and the int from LoadKeyFromBufferPEM
            // is the task result.
            return Task.Run(() => obj.LoadKeyFromBufferPEM(Buffer, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPEM(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadKeyFromBufferPEMAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string PassPhrase)
        {
            // This is the slice form of the PEM key load, with PassPhrase forwarded last as in the
            // synchronous signature.
            return Task.Run(() => obj.LoadKeyFromBufferPEM(Buffer, StartIndex, Count, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPKCS15(Byte[], String)"]/*' />
        public static Task LoadKeyFromBufferPKCS15Async(this TElX509Certificate obj, byte[] Buffer, string Password)
        {
            // Buffer and Password are forwarded to LoadKeyFromBufferPKCS15. The returned Task
            // exposes no value, so failure shows only as an exception on await.
            return Task.Run(() => obj.LoadKeyFromBufferPKCS15(Buffer, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPKCS8(Byte[], String)"]/*' />
        public static Task<int> LoadKeyFromBufferPKCS8Async(this TElX509Certificate obj, byte[] Buffer, string Password)
        {
            // The int from LoadKeyFromBufferPKCS8 becomes the task result, and Buffer is read on
            // the worker thread.
            return Task.Run(() => obj.LoadKeyFromBufferPKCS8(Buffer, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPKCS8(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadKeyFromBufferPKCS8Async(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // This is the slice form of the PKCS8 key load, with all four arguments forwarded in
            // order.
            return Task.Run(() => obj.LoadKeyFromBufferPKCS8(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPVK(Byte[], String)"]/*' />
        public static Task<int> LoadKeyFromBufferPVKAsync(this TElX509Certificate obj, byte[] Buffer, string Password)
        {
            // Buffer and Password go to LoadKeyFromBufferPVK, and its int is the task result.
            return Task.Run(() => obj.LoadKeyFromBufferPVK(Buffer, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromBufferPVK(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> LoadKeyFromBufferPVKAsync(this TElX509Certificate obj, byte[] Buffer, int StartIndex, int Count, string Password)
        {
            // This is the slice form of the PVK key load. StartIndex and Count are not checked
            // here.
            return Task.Run(() => obj.LoadKeyFromBufferPVK(Buffer, StartIndex, Count, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromFileAuto(String, String)"]/*' />
        public static Task<int> LoadKeyFromFileAutoAsync(this TElX509Certificate obj, string Filename, string Password)
        {
            // Filename and Password are forwarded as given, and the int from LoadKeyFromFileAuto
            // is passed back through the task.
            return Task.Run(() => obj.LoadKeyFromFileAuto(Filename, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStream(Stream, Int32)"]/*' />
        public static Task LoadKeyFromStreamAsync(this TElX509Certificate obj, Stream Stream, int Count)
        {
            // Count is forwarded with the stream. The stream is used on the pool thread until the
            // task completes.
            return Task.Run(() => obj.LoadKeyFromStream(Stream, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamAuto(Stream, String, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamAutoAsync(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // Password comes before Count, matching the synchronous call, and the int result
            // arrives through the task.
            return Task.Run(() => obj.LoadKeyFromStreamAuto(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamMS(Stream, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamMSAsync(this TElX509Certificate obj, Stream Stream, int Count)
        {
            // Only Stream and Count are forwarded, and the int from LoadKeyFromStreamMS is the
            // task result.
            return Task.Run(() => obj.LoadKeyFromStreamMS(Stream, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamNET(Stream, String, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamNETAsync(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // Stream, Password and Count go to LoadKeyFromStreamNET, and its int becomes the task
            // result.
            return Task.Run(() => obj.LoadKeyFromStreamNET(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamPEM(Stream, String, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamPEMAsync(this TElX509Certificate obj, Stream Stream, string PassPhrase, int Count)
        {
            // PassPhrase and Count follow the stream, and the int from LoadKeyFromStreamPEM is
            // passed back unchanged.
            return Task.Run(() => obj.LoadKeyFromStreamPEM(Stream, PassPhrase, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamPKCS15(Stream, String, Int32)"]/*' />
        public static Task LoadKeyFromStreamPKCS15Async(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // The returned Task exposes no value, so success is simply completion without an
            // exception.
            return Task.Run(() => obj.LoadKeyFromStreamPKCS15(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamPKCS8(Stream, String, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamPKCS8Async(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // The int from LoadKeyFromStreamPKCS8 becomes the task result, and the stream must
            // stay usable until then.
            return Task.Run(() => obj.LoadKeyFromStreamPKCS8(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="LoadKeyFromStreamPVK(Stream, String, Int32)"]/*' />
        public static Task<int> LoadKeyFromStreamPVKAsync(this TElX509Certificate obj, Stream Stream, string Password, int Count)
        {
            // Stream, Password and Count are forwarded to LoadKeyFromStreamPVK, and its int is the
            // task result.
            return Task.Run(() => obj.LoadKeyFromStreamPVK(Stream, Password, Count));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SameCertificate(TElX509Certificate)"]/*' />
        public static Task<bool> SameCertificateAsync(this TElX509Certificate obj, TElX509Certificate Other)
        {
            // Both certificates are shared with the worker thread. A load still running on either
            // one is not waited for here, so await pending loads before comparing.
            return Task.Run(() => obj.SameCertificate(Other));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBuffer(Byte[])"]/*' />
        public static Task<bool> SaveKeyToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, the holder's old array is not seen by SaveKeyToBuffer and must be
            // assigned before a normal return. The bool is the task result.
            return Task.Run(() => obj.SaveKeyToBuffer(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBuffer(Byte[], Int32)"]/*' />
        public static Task<bool> SaveKeyToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Buffer and Size go in by ref, so their current values reach SaveKeyToBuffer, and
            // whatever it writes back lands in the holders.
            return Task.Run(() => obj.SaveKeyToBuffer(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferMS(Byte[])"]/*' />
        public static Task<int> SaveKeyToBufferMSAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, SaveKeyToBufferMS must assign Buffer.m_Value before returning
            // normally. Its int is the task result.
            return Task.Run(() => obj.SaveKeyToBufferMS(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferMS(Byte[], Int32)"]/*' />
        public static Task<int> SaveKeyToBufferMSAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Buffer and Size are passed by ref into SaveKeyToBufferMS, and the int it returns is
            // passed back unchanged.
            return Task.Run(() => obj.SaveKeyToBufferMS(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferNET(Byte[])"]/*' />
        public static Task<int> SaveKeyToBufferNETAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, the new array appears in Buffer.m_Value once the task completes
            // successfully.
            return Task.Run(() => obj.SaveKeyToBufferNET(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferNET(Byte[], Int32)"]/*' />
        public static Task<int> SaveKeyToBufferNETAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Both holders go in by ref, so the values placed in them beforehand are visible to
            // SaveKeyToBufferNET.
            return Task.Run(() => obj.SaveKeyToBufferNET(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPEM(Byte[], String)"]/*' />
        public static Task<bool> SaveKeyToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, string PassPhrase)
        {
            // In this out form, PassPhrase is forwarded by value, and the bool from
            // SaveKeyToBufferPEM is the task result.
            return Task.Run(() => obj.SaveKeyToBufferPEM(out Buffer.m_Value, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPEM(Byte[], Int32, String)"]/*' />
        public static Task<bool> SaveKeyToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string PassPhrase)
        {
            // Buffer and Size are ref holders and PassPhrase is passed by value last, matching the
            // synchronous overload.
            return Task.Run(() => obj.SaveKeyToBufferPEM(ref Buffer.m_Value, ref Size.m_Value, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPEM(Byte[], Int32, TSBSymmetricCryptoMode, String)"]/*' />
        public static Task<bool> SaveKeyToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase)
        {
            // Buffer is passed by ref with no size holder. EncryptionAlgorithm and EncryptionMode
            // are forwarded as given, ahead of PassPhrase.
            return Task.Run(() => obj.SaveKeyToBufferPEM(ref Buffer.m_Value, EncryptionAlgorithm, EncryptionMode, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPEM(Byte[], Int32, Int32, TSBSymmetricCryptoMode, String)"]/*' />
        public static Task<bool> SaveKeyToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase)
        {
            // This is the full PEM overload: two ref holders, then the algorithm int, the
            // TSBSymmetricCryptoMode and the pass phrase, all in synchronous order.
            return Task.Run(() => obj.SaveKeyToBufferPEM(ref Buffer.m_Value, ref Size.m_Value, EncryptionAlgorithm, EncryptionMode, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPKCS8(Byte[], String)"]/*' />
        public static Task<int> SaveKeyToBufferPKCS8Async(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, string Password)
        {
            // In this out form, Password is forwarded by value, and the int from
            // SaveKeyToBufferPKCS8 is the task result.
            return Task.Run(() => obj.SaveKeyToBufferPKCS8(out Buffer.m_Value, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPKCS8(Byte[], Int32, String)"]/*' />
        public static Task<int> SaveKeyToBufferPKCS8Async(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password)
        {
            // Buffer and Size are passed by ref, so their current values reach
            // SaveKeyToBufferPKCS8 and its writes land in the holders.
            return Task.Run(() => obj.SaveKeyToBufferPKCS8(ref Buffer.m_Value, ref Size.m_Value, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPVK(Byte[], String, Boolean)"]/*' />
        public static Task<int> SaveKeyToBufferPVKAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, string Password, bool UseStrongEncryption)
        {
            // In this out form, Password and UseStrongEncryption are forwarded as given, and the
            // int from SaveKeyToBufferPVK comes back through the task.
            return Task.Run(() => obj.SaveKeyToBufferPVK(out Buffer.m_Value, Password, UseStrongEncryption));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToBufferPVK(Byte[], Int32, String, Boolean)"]/*' />
        public static Task<int> SaveKeyToBufferPVKAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password, bool UseStrongEncryption)
        {
            // Both holders go in by ref, followed by Password and the UseStrongEncryption flag, in
            // synchronous order.
            return Task.Run(() => obj.SaveKeyToBufferPVK(ref Buffer.m_Value, ref Size.m_Value, Password, UseStrongEncryption));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToFile(String, String, Int32)"]/*' />
        public static Task<int> SaveKeyToFileAsync(this TElX509Certificate obj, string Filename, string Password, int Format)
        {
            // Filename, Password and Format are forwarded untouched, and the int from
            // SaveKeyToFile is the task result.
            return Task.Run(() => obj.SaveKeyToFile(Filename, Password, Format));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStream(Stream)"]/*' />
        public static Task SaveKeyToStreamAsync(this TElX509Certificate obj, Stream Stream)
        {
            // The stream is written on the pool thread, so do not use it until the task completes.
            return Task.Run(() => obj.SaveKeyToStream(Stream));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamMS(Stream)"]/*' />
        public static Task<int> SaveKeyToStreamMSAsync(this TElX509Certificate obj, Stream Stream)
        {
            // The int from SaveKeyToStreamMS becomes the task result, and the stream is used until
            // then.
            return Task.Run(() => obj.SaveKeyToStreamMS(Stream));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamNET(Stream, String)"]/*' />
        public static Task<int> SaveKeyToStreamNETAsync(this TElX509Certificate obj, Stream Stream, string Password)
        {
            // Stream and Password go to SaveKeyToStreamNET, and its int is passed back unchanged.
            return Task.Run(() => obj.SaveKeyToStreamNET(Stream, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamPEM(Stream, String)"]/*' />
        public static Task SaveKeyToStreamPEMAsync(this TElX509Certificate obj, Stream Stream, string PassPhrase)
        {
            // The returned Task exposes no value, so only an exception on await signals failure.
            return Task.Run(() => obj.SaveKeyToStreamPEM(Stream, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamPEM(Stream, Int32, TSBSymmetricCryptoMode, String)"]/*' />
        public static Task SaveKeyToStreamPEMAsync(this TElX509Certificate obj, Stream Stream, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase)
        {
            // EncryptionAlgorithm and EncryptionMode are forwarded ahead of PassPhrase, matching
            // the synchronous overload.
            return Task.Run(() => obj.SaveKeyToStreamPEM(Stream, EncryptionAlgorithm, EncryptionMode, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamPKCS8(Stream, String)"]/*' />
        public static Task<int> SaveKeyToStreamPKCS8Async(this TElX509Certificate obj, Stream Stream, string Password)
        {
            // The int from SaveKeyToStreamPKCS8 is the task result, and Password is passed as
            // given.
            return Task.Run(() => obj.SaveKeyToStreamPKCS8(Stream, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyToStreamPVK(Stream, String, Boolean)"]/*' />
        public static Task<int> SaveKeyToStreamPVKAsync(this TElX509Certificate obj, Stream Stream, string Password, bool UseStrongEncryption)
        {
            // Stream, Password and UseStrongEncryption are forwarded in order, and the int from
            // SaveKeyToStreamPVK is returned through the task.
            return Task.Run(() => obj.SaveKeyToStreamPVK(Stream, Password, UseStrongEncryption));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyValueToBuffer(Byte[])"]/*' />
        public static Task<bool> SaveKeyValueToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, SaveKeyValueToBuffer must assign Buffer.m_Value before a normal
            // return. The bool is the task result.
            return Task.Run(() => obj.SaveKeyValueToBuffer(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveKeyValueToBuffer(Byte[], Int32)"]/*' />
        public static Task<bool> SaveKeyValueToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Both holders go in by ref, so any values put in them beforehand are visible to
            // SaveKeyValueToBuffer.
            return Task.Run(() => obj.SaveKeyValueToBuffer(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBuffer(Byte[])"]/*' />
        public static Task<bool> SaveToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, the holder's previous array is not read by SaveToBuffer. Await any
            // pending load on this certificate before starting the save.
            return Task.Run(() => obj.SaveToBuffer(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBuffer(Byte[], Int32)"]/*' />
        public static Task<bool> SaveToBufferAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Buffer and Size are ref holders, and whatever SaveToBuffer writes to them lands in
            // their m_Value fields on the worker thread.
            return Task.Run(() => obj.SaveToBuffer(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferPEM(Byte[], String)"]/*' />
        public static Task<bool> SaveToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, string PassPhrase)
        {
            // In this out form, PassPhrase is passed by value, and the bool from SaveToBufferPEM
            // becomes the task result.
            return Task.Run(() => obj.SaveToBufferPEM(out Buffer.m_Value, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferPEM(Byte[], Int32, String)"]/*' />
        public static Task<bool> SaveToBufferPEMAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string PassPhrase)
        {
            // Buffer and Size are ref holders followed by PassPhrase, in synchronous order.
            return Task.Run(() => obj.SaveToBufferPEM(ref Buffer.m_Value, ref Size.m_Value, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferPFX(Byte[], Int32, Int32, String)"]/*' />
        public static Task<int> SaveToBufferPFXAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, int StartIndex, ByRefParam<int> Size, string Password)
        {
            // StartIndex is passed by value while Buffer and Size are ref, so only the two holders
            // can carry values back to the caller.
            return Task.Run(() => obj.SaveToBufferPFX(ref Buffer.m_Value, StartIndex, ref Size.m_Value, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferPFX(Byte[], String, Int32, Int32)"]/*' />
        public static Task<int> SaveToBufferPFXAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm)
        {
            // In this out form, KeyEncryptionAlgorithm and CertEncryptionAlgorithm are forwarded
            // in that order. Swapping them at the call site swaps which value each parameter
            // receives.
            return Task.Run(() => obj.SaveToBufferPFX(out Buffer.m_Value, Password, KeyEncryptionAlgorithm, CertEncryptionAlgorithm));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferPFX(Byte[], Int32, String, Int32, Int32)"]/*' />
        public static Task<int> SaveToBufferPFXAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm)
        {
            // This overload has two ref holders, then Password and the two algorithm ints, in
            // synchronous order. The int result arrives through the task.
            return Task.Run(() => obj.SaveToBufferPFX(ref Buffer.m_Value, ref Size.m_Value, Password, KeyEncryptionAlgorithm, CertEncryptionAlgorithm));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferSPC(Byte[])"]/*' />
        public static Task<int> SaveToBufferSPCAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer)
        {
            // In this out form, SaveToBufferSPC must assign Buffer.m_Value before returning
            // normally, and its int is the task result.
            return Task.Run(() => obj.SaveToBufferSPC(out Buffer.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToBufferSPC(Byte[], Int32)"]/*' />
        public static Task<int> SaveToBufferSPCAsync(this TElX509Certificate obj, ByRefParam<byte[]> Buffer, ByRefParam<int> Size)
        {
            // Buffer and Size go in by ref, and the int from SaveToBufferSPC is passed back
            // unchanged.
            return Task.Run(() => obj.SaveToBufferSPC(ref Buffer.m_Value, ref Size.m_Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToFile(String, String, Int32)"]/*' />
        public static Task<int> SaveToFileAsync(this TElX509Certificate obj, string Filename, string Password, int Format)
        {
            // Filename, Password and Format are forwarded untouched. An exception from SaveToFile
            // is rethrown at the await.
            return Task.Run(() => obj.SaveToFile(Filename, Password, Format));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToStream(Stream)"]/*' />
        public static Task SaveToStreamAsync(this TElX509Certificate obj, Stream Stream)
        {
            // The stream is written on a pool thread, so do not read, write or seek it until the
            // task has completed.
            return Task.Run(() => obj.SaveToStream(Stream));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToStreamPEM(Stream, String)"]/*' />
        public static Task SaveToStreamPEMAsync(this TElX509Certificate obj, Stream Stream, string PassPhrase)
        {
            // PassPhrase is forwarded with the stream. The Task exposes no value, only completion
            // or failure.
            return Task.Run(() => obj.SaveToStreamPEM(Stream, PassPhrase));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToStreamPFX(Stream, String)"]/*' />
        public static Task<int> SaveToStreamPFXAsync(this TElX509Certificate obj, Stream Stream, string Password)
        {
            // Stream and Password go to SaveToStreamPFX, and its int becomes the task result.
            return Task.Run(() => obj.SaveToStreamPFX(Stream, Password));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToStreamPFX(Stream, String, Int32, Int32)"]/*' />
        public static Task<int> SaveToStreamPFXAsync(this TElX509Certificate obj, Stream Stream, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm)
        {
            // The two algorithm ints follow Password in synchronous order, and the int result is
            // passed back unchanged.
            return Task.Run(() => obj.SaveToStreamPFX(Stream, Password, KeyEncryptionAlgorithm, CertEncryptionAlgorithm));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SaveToStreamSPC(Stream)"]/*' />
        public static Task<int> SaveToStreamSPCAsync(this TElX509Certificate obj, Stream Stream)
        {
            // The int from SaveToStreamSPC is the task result, and the stream stays in use until
            // then.
            return Task.Run(() => obj.SaveToStreamSPC(Stream));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SetFriendlyName(String)"]/*' />
        public static Task SetFriendlyNameAsync(this TElX509Certificate obj, string Value)
        {
            // SetFriendlyName runs on a pool thread. A GetFriendlyNameAsync started before this
            // task completes is not ordered after it.
            return Task.Run(() => obj.SetFriendlyName(Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="SetKeyMaterial(TElPublicKeyMaterial)"]/*' />
        public static Task SetKeyMaterialAsync(this TElX509Certificate obj, TElPublicKeyMaterial Value)
        {
            // Value, a TElPublicKeyMaterial, is shared with the worker thread rather than copied,
            // so leave it unchanged until the task completes.
            return Task.Run(() => obj.SetKeyMaterial(Value));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="ToX509Certificate2(Boolean)"]/*' />
        public static Task<X509Certificate2> ToX509Certificate2Async(this TElX509Certificate obj, bool CopyPrivateKey)
        {
            // CopyPrivateKey is forwarded as given, and the X509Certificate2 built on the worker
            // thread becomes the task result.
            return Task.Run(() => obj.ToX509Certificate2(CopyPrivateKey));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="Validate()"]/*' />
        public static Task<bool> ValidateAsync(this TElX509Certificate obj)
        {
            // The bool from Validate is the task result. Await any pending load first so the check
            // sees the loaded certificate.
            return Task.Run(() => obj.Validate());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="ValidateWithCA(TElX509Certificate)"]/*' />
        public static Task<bool> ValidateWithCAAsync(this TElX509Certificate obj, TElX509Certificate CACertificate)
        {
            // CACertificate is shared with the worker thread. Finish any load on it before
            // starting this, since nothing here waits for one.
            return Task.Run(() => obj.ValidateWithCA(CACertificate));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="View(IntPtr)"]/*' />
        public static Task<bool> ViewAsync(this TElX509Certificate obj, IntPtr Owner)
        {
            // View runs on a pool thread, not on the thread that called ViewAsync, and Owner is
            // passed through unchanged.
            return Task.Run(() => obj.View(Owner));
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="WriteExtensionSubjectKeyIdentifier()"]/*' />
        public static Task<byte[]> WriteExtensionSubjectKeyIdentifierAsync(this TElX509Certificate obj)
        {
            // The byte array from WriteExtensionSubjectKeyIdentifier becomes the task result
            // without a copy.
            return Task.Run(() => obj.WriteExtensionSubjectKeyIdentifier());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="WriteIssuer()"]/*' />
        public static Task<byte[]> WriteIssuerAsync(this TElX509Certificate obj)
        {
            // WriteIssuer takes no arguments, and its byte array is passed back through the task
            // as is.
            return Task.Run(() => obj.WriteIssuer());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="WriteSerialNumber()"]/*' />
        public static Task<byte[]> WriteSerialNumberAsync(this TElX509Certificate obj)
        {
            // The byte array from WriteSerialNumber is the task result. Any exception surfaces
            // only at the await.
            return Task.Run(() => obj.WriteSerialNumber());
        }

        /// <include file='Help/TElX509Certificate.xml' path='Class/Methods[@Name="WriteSubject()"]/*' />
        public static Task<byte[]> WriteSubjectAsync(this TElX509Certificate obj)
        {
            // The byte array from WriteSubject becomes the task result. As with every wrapper
            // here, the certificate is shared with the worker thread without locking.
            return Task.Run(() => obj.WriteSubject());
        }
    }

}
