// Stand-in for EldoS SecureBlackbox (SBX509: certificates and chains), which no package registry serves.
// Plain: a certificate keeps the bytes it was loaded from (and its key's bytes) and hands them back on save;
// what .NET reads from a certificate (names, serial, public key, hashes) is read through X509Certificate2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SBCryptoProv;
using SBPublicKeyCrypto;
using SBSymmetricCrypto;
using SBTypes;

namespace SBX509
{
    public enum TSBCertificateValidity
    {
        cvOk,
        cvSelfSigned,
        cvInvalid,
        cvStorageError,
        cvChainUnvalidated
    }

    public class TElX509Certificate
    {
        internal byte[] FData;
        internal byte[] FKey;
        internal string FFriendlyName;
        internal TElPublicKeyMaterial FKeyMaterial;

        /// <summary>
        /// Parses FData again on each access; an empty, null or unparsable buffer makes
        /// X509Certificate2 throw at that point rather than at load time.
        /// </summary>
        internal X509Certificate2 Certificate => new X509Certificate2(FData);

        internal bool IsValidAt(DateTime moment) => FData != null && Certificate.NotBefore <= moment && moment <= Certificate.NotAfter;

        internal bool IsIssuedBy(TElX509Certificate issuer) => Certificate.IssuerName.RawData.SequenceEqual(issuer.Certificate.SubjectName.RawData);

        /// <summary>
        /// Stores the bytes unparsed and returns 0 for any input, even null or garbage;
        /// SecureBlackbox parses on load and returns an error code for bad data, while here a bad
        /// buffer fails only once a member reads Certificate.
        /// </summary>
        private int Load(byte[] data)
        {
            FData = data;
            return 0;
        }

        /// <summary>
        /// Keeps the key bytes as given: no format is decoded and no password is applied, so later
        /// saves hand back these same bytes whatever format is asked for.
        /// </summary>
        private int LoadKey(byte[] data)
        {
            FKey = data;
            return 0;
        }

        private static TMessageDigest160 Sha1(byte[] data) => new TMessageDigest160 { Value = SBStandIn.Hash(0x7101, data) };

        private static TMessageDigest256 Sha256(byte[] data) => new TMessageDigest256 { Value = SBStandIn.Hash(0x7104, data) };

        /// <summary>
        /// The crypto provider is ignored, and the private key is always carried over.
        /// </summary>
        public void Clone(TElX509Certificate Dest, TElCustomCryptoProvider CryptoProvider) => Clone(Dest, true);

        public void Clone(TElX509Certificate Dest, bool CopyPrivateKey)
        {
            Dest.FData = SBStandIn.Copy(FData);
            Dest.FKey = CopyPrivateKey ? FKey : null;
            Dest.FFriendlyName = FFriendlyName;
            Dest.FKeyMaterial = FKeyMaterial;
        }

        public static int DetectCertFileFormat(Stream Stream) => SBStandIn.DetectFormat(SBStandIn.Read(Stream, 0));

        public static int DetectCertFileFormat(string FileName) => SBStandIn.DetectFormat(File.ReadAllBytes(FileName));

        public static int DetectCertFileFormat(byte[] Buffer, int Index, int Size) => SBStandIn.DetectFormat(SBStandIn.Part(Buffer, Index, Size));

        public static int DetectKeyFileFormat(Stream Stream, string Password) => DetectCertFileFormat(Stream);

        public static int DetectKeyFileFormat(string FileName, string Password) => DetectCertFileFormat(FileName);

        public static int DetectKeyFileFormat(byte[] Buffer, int Index, int Size, string Password) => DetectCertFileFormat(Buffer, Index, Size);

        public void FromX509Certificate2(X509Certificate2 Cert) => FData = Cert.RawData;

        public void FromX509Certificate2(X509Certificate2 Cert, bool SubstituteCryptoProvider) => FromX509Certificate2(Cert);

        public byte[] GetCertificateHash(int Alg) => SBStandIn.Hash(Alg, FData);

        public bool GetDHParams(ref byte[] DHP, ref int DHPSize, ref byte[] DHG, ref int DHGSize, ref byte[] DHY, ref int DHYSize)
        {
            // .NET reads no Diffie-Hellman key from a certificate: this certificate holds none
            DHPSize = DHGSize = DHYSize = 0;
            return false;
        }

        public bool GetDSSParams(ref byte[] DSSP, ref int DSSPSize, ref byte[] DSSQ, ref int DSSQSize, ref byte[] DSSG, ref int DSSGSize, ref byte[] DSSY, ref int DSSYSize)
        {
            var key = Certificate.GetDSAPublicKey();
            if (key == null)
            {
                DSSPSize = DSSQSize = DSSGSize = DSSYSize = 0;
                return false;
            }

            var parameters = key.ExportParameters(false);
            SBStandIn.Put(parameters.P, ref DSSP, ref DSSPSize);
            SBStandIn.Put(parameters.Q, ref DSSQ, ref DSSQSize);
            SBStandIn.Put(parameters.G, ref DSSG, ref DSSGSize);
            return SBStandIn.Put(parameters.Y, ref DSSY, ref DSSYSize);
        }

        public string GetFriendlyName() => FFriendlyName;

        public byte[] GetFullPublicKeyInfo() => Certificate.GetPublicKey();

        public TMessageDigest128 GetHashMD5() => new TMessageDigest128 { Value = SBStandIn.Hash(0x7102, FData) };

        public TMessageDigest160 GetHashSHA1() => Sha1(FData);

        public TMessageDigest256 GetHashSHA256() => Sha256(FData);

        public TMessageDigest160 GetKeyHashSHA1() => Sha1(Certificate.GetPublicKey());

        public TMessageDigest256 GetKeyHashSHA256() => Sha256(Certificate.GetPublicKey());

        public void GetPublicKeyBlob(out byte[] Buffer) => Buffer = Certificate.GetPublicKey();

        public bool GetPublicKeyBlob(ref byte[] Buffer, ref int Size) => SBStandIn.Put(Certificate.GetPublicKey(), ref Buffer, ref Size);

        public int GetPublicKeySize() => Certificate.PublicKey.Key.KeySize;

        public bool GetRSAParams(ref byte[] RSAModulus, ref int RSAModulusSize, ref byte[] RSAPublicKey, ref int RSAPublicKeySize)
        {
            var key = Certificate.GetRSAPublicKey();
            if (key == null)
            {
                RSAModulusSize = RSAPublicKeySize = 0;
                return false;
            }

            var parameters = key.ExportParameters(false);
            SBStandIn.Put(parameters.Modulus, ref RSAModulus, ref RSAModulusSize);
            return SBStandIn.Put(parameters.Exponent, ref RSAPublicKey, ref RSAPublicKeySize);
        }

        public byte[] GetZIPCertIdentifier() => SBStandIn.Join(WriteIssuer(), WriteSerialNumber());

        public void Invalidate()
        {
            FKeyMaterial = null;
        }

        public bool IsKeyValid() => FKey != null || FKeyMaterial != null;

        /// <summary>
        /// Compares the buffer with the key bytes loaded into this object, not with the
        /// certificate's public key, so a matching key held in another encoding counts as not
        /// corresponding.
        /// </summary>
        public bool KeyCorresponds(byte[] KeyBuffer) => SBStandIn.Same(FKey, KeyBuffer);

        public void LoadFromBuffer(byte[] Buffer) => Load(Buffer);

        public void LoadFromBuffer(byte[] Buffer, int StartIndex, int Count) => Load(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadFromBufferAuto(byte[] Buffer, int StartIndex, int Count, string Password) => Load(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadFromBufferPEM(byte[] Buffer, string PassPhrase) => Load(Buffer);

        public int LoadFromBufferPEM(byte[] Buffer, int StartIndex, int Count, string Passphrase) => Load(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadFromBufferPFX(byte[] Buffer, string Password) => Load(Buffer);

        public int LoadFromBufferPFX(byte[] Buffer, int StartIndex, int Count, string Password) => Load(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadFromBufferSPC(byte[] Buffer) => Load(Buffer);

        public int LoadFromBufferSPC(byte[] Buffer, int StartIndex, int Count) => Load(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadFromFileAuto(string Filename, string Password) => Load(File.ReadAllBytes(Filename));

        public void LoadFromStream(Stream Stream, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamAuto(Stream Stream, string Password, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamPEM(Stream Stream, string PassPhrase, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamPFX(Stream Stream, string Password, int Count) => Load(SBStandIn.Read(Stream, Count));

        public int LoadFromStreamSPC(Stream Stream, int Count) => Load(SBStandIn.Read(Stream, Count));

        public void LoadKeyFromBuffer(byte[] Buffer) => LoadKey(Buffer);

        public void LoadKeyFromBuffer(byte[] Buffer, int StartIndex, int Count) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromBufferAuto(byte[] Buffer, int StartIndex, int Count, string Password) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromBufferMS(byte[] Buffer) => LoadKey(Buffer);

        public int LoadKeyFromBufferMS(byte[] Buffer, int StartIndex, int Count) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromBufferNET(byte[] Buffer, string Password) => LoadKey(Buffer);

        public int LoadKeyFromBufferNET(byte[] Buffer, int StartIndex, int Count, string Password) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromBufferPEM(byte[] Buffer, string PassPhrase) => LoadKey(Buffer);

        public int LoadKeyFromBufferPEM(byte[] Buffer, int StartIndex, int Count, string PassPhrase) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public void LoadKeyFromBufferPKCS15(byte[] Buffer, string Password) => LoadKey(Buffer);

        public int LoadKeyFromBufferPKCS8(byte[] Buffer, string Password) => LoadKey(Buffer);

        public int LoadKeyFromBufferPKCS8(byte[] Buffer, int StartIndex, int Count, string Password) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromBufferPVK(byte[] Buffer, string Password) => LoadKey(Buffer);

        public int LoadKeyFromBufferPVK(byte[] Buffer, int StartIndex, int Count, string Password) => LoadKey(SBStandIn.Part(Buffer, StartIndex, Count));

        public int LoadKeyFromFileAuto(string Filename, string Password) => LoadKey(File.ReadAllBytes(Filename));

        public void LoadKeyFromStream(Stream Stream, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamAuto(Stream Stream, string Password, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamMS(Stream Stream, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamNET(Stream Stream, string Password, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamPEM(Stream Stream, string PassPhrase, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public void LoadKeyFromStreamPKCS15(Stream Stream, string Password, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamPKCS8(Stream Stream, string Password, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public int LoadKeyFromStreamPVK(Stream Stream, string Password, int Count) => LoadKey(SBStandIn.Read(Stream, Count));

        public bool SameCertificate(TElX509Certificate Other) => SBStandIn.Same(FData, Other.FData);

        public bool SaveKeyToBuffer(out byte[] Buffer) => SBStandIn.Out(FKey, out Buffer);

        public bool SaveKeyToBuffer(ref byte[] Buffer, ref int Size) => SBStandIn.Put(FKey, ref Buffer, ref Size);

        public int SaveKeyToBufferMS(out byte[] Buffer) => SaveKeyToBuffer(out Buffer) ? 0 : 1;

        public int SaveKeyToBufferMS(ref byte[] Buffer, ref int Size) => SaveKeyToBuffer(ref Buffer, ref Size) ? 0 : 1;

        public int SaveKeyToBufferNET(out byte[] Buffer) => SaveKeyToBufferMS(out Buffer);

        public int SaveKeyToBufferNET(ref byte[] Buffer, ref int Size) => SaveKeyToBufferMS(ref Buffer, ref Size);

        public bool SaveKeyToBufferPEM(out byte[] Buffer, string PassPhrase) => SaveKeyToBuffer(out Buffer);

        public bool SaveKeyToBufferPEM(ref byte[] Buffer, ref int Size, string PassPhrase) => SaveKeyToBuffer(ref Buffer, ref Size);

        /// <summary>
        /// The encryption algorithm, mode and passphrase are ignored: the key goes out exactly as
        /// it was loaded, unencrypted unless it was loaded already encrypted.
        /// </summary>
        public bool SaveKeyToBufferPEM(ref byte[] Buffer, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase) => SBStandIn.Out(FKey, out Buffer);

        public bool SaveKeyToBufferPEM(ref byte[] Buffer, ref int Size, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase) => SaveKeyToBuffer(ref Buffer, ref Size);

        public int SaveKeyToBufferPKCS8(out byte[] Buffer, string Password) => SaveKeyToBufferMS(out Buffer);

        public int SaveKeyToBufferPKCS8(ref byte[] Buffer, ref int Size, string Password) => SaveKeyToBufferMS(ref Buffer, ref Size);

        public int SaveKeyToBufferPVK(out byte[] Buffer, string Password, bool UseStrongEncryption) => SaveKeyToBufferMS(out Buffer);

        public int SaveKeyToBufferPVK(ref byte[] Buffer, ref int Size, string Password, bool UseStrongEncryption) => SaveKeyToBufferMS(ref Buffer, ref Size);

        public int SaveKeyToFile(string Filename, string Password, int Format)
        {
            File.WriteAllBytes(Filename, SBStandIn.Copy(FKey));
            return 0;
        }

        public void SaveKeyToStream(Stream Stream) => SBStandIn.Write(Stream, FKey);

        public int SaveKeyToStreamMS(Stream Stream)
        {
            SaveKeyToStream(Stream);
            return 0;
        }

        public int SaveKeyToStreamNET(Stream Stream, string Password) => SaveKeyToStreamMS(Stream);

        public void SaveKeyToStreamPEM(Stream Stream, string PassPhrase) => SaveKeyToStream(Stream);

        public void SaveKeyToStreamPEM(Stream Stream, int EncryptionAlgorithm, TSBSymmetricCryptoMode EncryptionMode, string PassPhrase) => SaveKeyToStream(Stream);

        public int SaveKeyToStreamPKCS8(Stream Stream, string Password) => SaveKeyToStreamMS(Stream);

        public int SaveKeyToStreamPVK(Stream Stream, string Password, bool UseStrongEncryption) => SaveKeyToStreamMS(Stream);

        public bool SaveKeyValueToBuffer(out byte[] Buffer) => SaveKeyToBuffer(out Buffer);

        public bool SaveKeyValueToBuffer(ref byte[] Buffer, ref int Size) => SaveKeyToBuffer(ref Buffer, ref Size);

        public bool SaveToBuffer(out byte[] Buffer) => SBStandIn.Out(FData, out Buffer);

        public bool SaveToBuffer(ref byte[] Buffer, ref int Size) => SBStandIn.Put(FData, ref Buffer, ref Size);

        public bool SaveToBufferPEM(out byte[] Buffer, string PassPhrase) => SaveToBuffer(out Buffer);

        public bool SaveToBufferPEM(ref byte[] Buffer, ref int Size, string PassPhrase) => SaveToBuffer(ref Buffer, ref Size);

        public int SaveToBufferPFX(ref byte[] Buffer, int StartIndex, ref int Size, string Password) => SBStandIn.Put(FData, ref Buffer, StartIndex, ref Size) ? 0 : 1;

        public int SaveToBufferPFX(out byte[] Buffer, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm) => SaveToBuffer(out Buffer) ? 0 : 1;

        public int SaveToBufferPFX(ref byte[] Buffer, ref int Size, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm) => SaveToBuffer(ref Buffer, ref Size) ? 0 : 1;

        public int SaveToBufferSPC(out byte[] Buffer) => SaveToBuffer(out Buffer) ? 0 : 1;

        public int SaveToBufferSPC(ref byte[] Buffer, ref int Size) => SaveToBuffer(ref Buffer, ref Size) ? 0 : 1;

        public int SaveToFile(string Filename, string Password, int Format)
        {
            File.WriteAllBytes(Filename, SBStandIn.Copy(FData));
            return 0;
        }

        public void SaveToStream(Stream Stream) => SBStandIn.Write(Stream, FData);

        public void SaveToStreamPEM(Stream Stream, string PassPhrase) => SaveToStream(Stream);

        public int SaveToStreamPFX(Stream Stream, string Password)
        {
            SaveToStream(Stream);
            return 0;
        }

        public int SaveToStreamPFX(Stream Stream, string Password, int KeyEncryptionAlgorithm, int CertEncryptionAlgorithm) => SaveToStreamPFX(Stream, Password);

        public int SaveToStreamSPC(Stream Stream) => SaveToStreamPFX(Stream, null);

        public void SetFriendlyName(string Value) => FFriendlyName = Value;

        public void SetKeyMaterial(TElPublicKeyMaterial Value) => FKeyMaterial = Value;

        /// <summary>
        /// CopyPrivateKey is ignored: the result is built from the certificate bytes alone, so the
        /// loaded key is not attached.
        /// </summary>
        public X509Certificate2 ToX509Certificate2(bool CopyPrivateKey) => Certificate;

        /// <summary>
        /// Checks only the validity period against local time; no signature is verified.
        /// </summary>
        public bool Validate() => IsValidAt(DateTime.Now);

        /// <summary>
        /// The CA check compares issuer-name bytes with the CA's subject-name bytes; the CA's
        /// signature on this certificate is not verified.
        /// </summary>
        public bool ValidateWithCA(TElX509Certificate CACertificate) => Validate() && IsIssuedBy(CACertificate);

        // Shows nothing under this stand-in: answers whether there is a certificate to show
        public bool View(IntPtr Owner) => FData != null;

        public byte[] WriteExtensionSubjectKeyIdentifier() => Certificate.Extensions.OfType<X509SubjectKeyIdentifierExtension>().Select(e => e.RawData).FirstOrDefault() ?? new byte[0];

        public byte[] WriteIssuer() => Certificate.IssuerName.RawData;

        public byte[] WriteSerialNumber() => Certificate.GetSerialNumber().Reverse().ToArray();

        public byte[] WriteSubject() => Certificate.SubjectName.RawData;
    }

    public class TElX509CertificateChain
    {
        internal readonly List<TElX509Certificate> FCertificates = new List<TElX509Certificate>();

        public bool Add(TElX509Certificate Certificate)
        {
            FCertificates.Add(Certificate);
            return true;
        }

        public TElX509Certificate GetCertificate(int Index) => FCertificates[Index];

        public TSBCertificateValidity Validate(ref int Reason, DateTime ValidityMoment) => Validate(ref Reason, true, ValidityMoment);

        // Valid when each certificate is issued by the next one and, where asked, all are valid at the moment
        public TSBCertificateValidity Validate(ref int Reason, bool CheckCACertDates, DateTime ValidityMoment)
        {
            Reason = 0;
            if (FCertificates.Count == 0 || !FCertificates[0].IsValidAt(ValidityMoment))
            {
                return TSBCertificateValidity.cvInvalid;
            }

            for (var i = 1; i < FCertificates.Count; i++)
            {
                if (!FCertificates[i - 1].IsIssuedBy(FCertificates[i]) || (CheckCACertDates && !FCertificates[i].IsValidAt(ValidityMoment)))
                {
                    return TSBCertificateValidity.cvInvalid;
                }
            }

            var root = FCertificates[FCertificates.Count - 1];
            return root.IsIssuedBy(root) ? TSBCertificateValidity.cvSelfSigned : TSBCertificateValidity.cvChainUnvalidated;
        }
    }
}
