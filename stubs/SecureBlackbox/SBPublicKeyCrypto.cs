// Stand-in for EldoS SecureBlackbox (SBPublicKeyCrypto: public-key material and operations), which no package
// registry serves. Plain: key material keeps the parts it is given and hands them back; generating makes a .NET
// key; signing, encrypting and decoding hand their input back unchanged, and a detached signature verifies
// when it is the data handed back by signing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using SBAlgorithmIdentifier;
using SBCryptoProv;
using SBCustomCrypto;
using SBSymmetricCrypto;
using SBTypes;

namespace SBPublicKeyCrypto
{
    public enum TSBPublicKeyVerificationResult
    {
        pkvrSuccess,
        pkvrInvalidSignature,
        pkvrKeyNotFound,
        pkvrFailure
    }

    public class TElPublicKeyMaterial : TElKeyMaterial
    {
        private Task FGeneration;
        private string FXml;

        public void BeginGenerate(int Bits) => FGeneration = Task.Run(() => Generate(Bits));

        internal void BeginGenerate(Action generate) => FGeneration = Task.Run(generate);

        public void CancelAsyncOperation() => FGeneration = null;

        public void Clear()
        {
            ClearPublic();
            ClearSecret();
        }

        public void ClearPublic() => FPublic = null;

        public void ClearSecret() => FSecret = null;

        public void EndGenerate() => FGeneration?.Wait();

        // No provider limits the size here
        public static int GetMaxPublicKeySize(TElCustomCryptoProvider Prov) => int.MaxValue;

        /// <summary>
        /// The string is kept unparsed, so no key parts are loaded, and SaveToXML hands back this
        /// same text, or null if none was loaded. SecureBlackbox reads the key values from the XML.
        /// </summary>
        public void LoadFromXML(string Str) => FXml = Str;

        public void LoadParameters(TElAlgorithmIdentifier AlgorithmIdentifier) => FParameters = AlgorithmIdentifier.FParameters;

        public void LoadPublic(Stream Stream, int Count) => FPublic = SBStandIn.Read(Stream, Count);

        public void LoadPublic(byte[] Buffer, int Index, int Size) => FPublic = SBStandIn.Part(Buffer, Index, Size);

        public void LoadSecret(Stream Stream, int Count) => FSecret = SBStandIn.Read(Stream, Count);

        public void LoadSecret(byte[] Buffer, int Index, int Size) => FSecret = SBStandIn.Part(Buffer, Index, Size);

        public bool Matches(TElKeyMaterial Source) => SBStandIn.Same(FPublic, Source.FPublic);

        // Nothing to prepare: the key is used as it is
        public void PrepareForEncryption(bool MultiUse)
        {
        }

        public void PrepareForSigning(bool MultiUse)
        {
        }

        public void SaveParameters(TElAlgorithmIdentifier AlgorithmIdentifier) => AlgorithmIdentifier.FParameters = FParameters;

        public void SavePublic(Stream Stream) => SBStandIn.Write(Stream, FPublic);

        public void SavePublic(ref byte[] Buffer, int Index, ref int Size) => SBStandIn.Put(FPublic, ref Buffer, Index, ref Size);

        public void SaveSecret(Stream Stream) => SBStandIn.Write(Stream, FSecret);

        public void SaveSecret(ref byte[] Buffer, int Index, ref int Size) => SBStandIn.Put(FSecret, ref Buffer, Index, ref Size);

        public string SaveToXML(bool IncludePrivateKey) => FXml;
    }

    public class TElRSAKeyMaterial : TElPublicKeyMaterial
    {
        /// <summary>
        /// Every output gets the whole blob, so N, E and D are all the same bytes, while
        /// SecureBlackbox parses the encoded RSA private key into its separate numbers.
        /// </summary>
        public bool DecodePrivateKey(byte[] Blob, int BlobIndex, int BlobSize, ref byte[] N, int NIndex, ref int NSize, ref byte[] E, int EIndex, ref int ESize, ref byte[] D, int DIndex, ref int DSize)
        {
            var blob = SBStandIn.Part(Blob, BlobIndex, BlobSize);
            SBStandIn.Put(blob, ref N, NIndex, ref NSize);
            SBStandIn.Put(blob, ref E, EIndex, ref ESize);
            return SBStandIn.Put(blob, ref D, DIndex, ref DSize);
        }

        public bool DecodePrivateKey(byte[] Blob, int BlobIndex, int BlobSize, ref byte[] N, int NIndex, ref int NSize, ref byte[] E, int EIndex, ref int ESize, ref byte[] D, int DIndex, ref int DSize, ref byte[] P, int PIndex, ref int PSize, ref byte[] Q, int QIndex, ref int QSize, ref byte[] DP, int DPIndex, ref int DPSize, ref byte[] DQ, int DQIndex, ref int DQSize, ref byte[] QInv, int QInvIndex, ref int QInvSize)
        {
            var blob = SBStandIn.Part(Blob, BlobIndex, BlobSize);
            SBStandIn.Put(blob, ref P, PIndex, ref PSize);
            SBStandIn.Put(blob, ref Q, QIndex, ref QSize);
            SBStandIn.Put(blob, ref DP, DPIndex, ref DPSize);
            SBStandIn.Put(blob, ref DQ, DQIndex, ref DQSize);
            SBStandIn.Put(blob, ref QInv, QInvIndex, ref QInvSize);
            return DecodePrivateKey(Blob, BlobIndex, BlobSize, ref N, NIndex, ref NSize, ref E, EIndex, ref ESize, ref D, DIndex, ref DSize);
        }

        /// <summary>
        /// The parts are joined end to end with no ASN.1 structure, while SecureBlackbox writes a
        /// DER-encoded RSA private key.
        /// </summary>
        public bool EncodePrivateKey(byte[] PublicModulus, byte[] PublicExponent, byte[] PrivateExponent, ref byte[] OutBuffer, ref int OutSize) => SBStandIn.Put(SBStandIn.Join(PublicModulus, PublicExponent, PrivateExponent), ref OutBuffer, ref OutSize);

        public bool EncodePrivateKey(byte[] N, int NIndex, int NSize, byte[] E, int EIndex, int ESize, byte[] D, int DIndex, int DSize, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize)
        {
            var encoded = SBStandIn.Join(SBStandIn.Part(N, NIndex, NSize), SBStandIn.Part(E, EIndex, ESize), SBStandIn.Part(D, DIndex, DSize), SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(Q, QIndex, QSize));
            return SBStandIn.Put(encoded, ref OutBuffer, OutIndex, ref OutSize);
        }

        public bool EncodePrivateKey(byte[] N, int NIndex, int NSize, byte[] E, int EIndex, int ESize, byte[] D, int DIndex, int DSize, byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] DP, int DPIndex, int DPSize, byte[] DQ, int DQIndex, int DQSize, byte[] QInv, int QInvIndex, int QInvSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize)
        {
            var encoded = SBStandIn.Join(SBStandIn.Part(N, NIndex, NSize), SBStandIn.Part(E, EIndex, ESize), SBStandIn.Part(D, DIndex, DSize), SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(Q, QIndex, QSize), SBStandIn.Part(DP, DPIndex, DPSize), SBStandIn.Part(DQ, DQIndex, DQSize), SBStandIn.Part(QInv, QInvIndex, QInvSize));
            return SBStandIn.Put(encoded, ref OutBuffer, OutIndex, ref OutSize);
        }

        /// <summary>
        /// Also a plain join, with AlgID in front unless InnerValuesOnly is set, while
        /// SecureBlackbox writes a DER-encoded public key structure.
        /// </summary>
        public bool EncodePublicKey(byte[] PublicModulus, byte[] PublicExponent, byte[] AlgID, ref byte[] OutBuffer, ref int OutSize, bool InnerValuesOnly) => SBStandIn.Put(InnerValuesOnly ? SBStandIn.Join(PublicModulus, PublicExponent) : SBStandIn.Join(AlgID, PublicModulus, PublicExponent), ref OutBuffer, ref OutSize);

        public void LoadPublic(byte[] Modulus, int ModulusStartIndex, int ModulusSize, byte[] Exponent, int ExponentStartIndex, int ExponentSize) => FPublic = SBStandIn.Join(SBStandIn.Part(Modulus, ModulusStartIndex, ModulusSize), SBStandIn.Part(Exponent, ExponentStartIndex, ExponentSize));

        // The parameters are written as their numbers, four bytes each, and the label in UTF-8
        public static bool ReadOAEPParams(byte[] InBuffer, int InBufferStart, int InBufferSize, ref int HashAlgorithm, ref int MGFHashAlgorithm, ref string StrLabel)
        {
            // SecureBlackbox parses DER-encoded OAEP parameters, but this stub reads only the
            // layout WriteOAEPParams writes, in the machine's byte order, and fails on fewer than
            // 8 bytes.
            if (InBufferSize < 8)
            {
                return false;
            }

            HashAlgorithm = BitConverter.ToInt32(InBuffer, InBufferStart);
            MGFHashAlgorithm = BitConverter.ToInt32(InBuffer, InBufferStart + 4);
            StrLabel = Encoding.UTF8.GetString(InBuffer, InBufferStart + 8, InBufferSize - 8);
            return true;
        }

        public static bool ReadPSSParams(byte[] InBuffer, int InBufferStart, int InBufferSize, ref int HashAlgorithm, ref int SaltSize, ref int MGF, ref int MGFHashAlgorithm, ref int TrailerField)
        {
            // Likewise, SecureBlackbox parses DER-encoded PSS parameters, but this stub reads the
            // four 4-byte numbers WritePSSParams writes, so it needs at least 16 bytes.
            if (InBufferSize < 16)
            {
                return false;
            }

            // MGF1 uses the signature's own hash
            HashAlgorithm = MGFHashAlgorithm = BitConverter.ToInt32(InBuffer, InBufferStart);
            SaltSize = BitConverter.ToInt32(InBuffer, InBufferStart + 4);
            MGF = BitConverter.ToInt32(InBuffer, InBufferStart + 8);
            TrailerField = BitConverter.ToInt32(InBuffer, InBufferStart + 12);
            return true;
        }

        public static byte[] WriteOAEPParams(int HashAlgorithm, int MGFHashAlgorithm, string StrLabel) => SBStandIn.Join(BitConverter.GetBytes(HashAlgorithm), BitConverter.GetBytes(MGFHashAlgorithm), Encoding.UTF8.GetBytes(StrLabel ?? string.Empty));

        public static byte[] WritePSSParams(int HashAlgorithm, int SaltSize, int MGFAlgorithm, int TrailerField) => SBStandIn.Join(BitConverter.GetBytes(HashAlgorithm), BitConverter.GetBytes(SaltSize), BitConverter.GetBytes(MGFAlgorithm), BitConverter.GetBytes(TrailerField));
    }

    public class TElDSAKeyMaterial : TElPublicKeyMaterial
    {
        private byte[] FP;
        private byte[] FQ;
        private byte[] FG;
        private byte[] FY;

        public void BeginGenerate(int PBits, int QBits) => BeginGenerate(() => Generate(PBits, QBits));

        public bool DecodePrivateKey(byte[] Blob, int BlobIndex, int BlobSize, ref byte[] P, int PIndex, ref int PSize, ref byte[] Q, int QIndex, ref int QSize, ref byte[] G, int GIndex, ref int GSize, ref byte[] Y, int YIndex, ref int YSize, ref byte[] X, int XIndex, ref int XSize)
        {
            var blob = SBStandIn.Part(Blob, BlobIndex, BlobSize);
            SBStandIn.Put(blob, ref P, PIndex, ref PSize);
            SBStandIn.Put(blob, ref Q, QIndex, ref QSize);
            SBStandIn.Put(blob, ref G, GIndex, ref GSize);
            SBStandIn.Put(blob, ref Y, YIndex, ref YSize);
            return SBStandIn.Put(blob, ref X, XIndex, ref XSize);
        }

        public bool EncodePrivateKey(byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize)
        {
            var encoded = SBStandIn.Join(SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(Q, QIndex, QSize), SBStandIn.Part(G, GIndex, GSize), SBStandIn.Part(Y, YIndex, YSize), SBStandIn.Part(X, XIndex, XSize));
            return SBStandIn.Put(encoded, ref OutBuffer, OutIndex, ref OutSize);
        }

        public void ExportPublicKey(ref byte[] P, int PIndex, ref int PSize, ref byte[] Q, int QIndex, ref int QSize, ref byte[] G, int GIndex, ref int GSize, ref byte[] Y, int YIndex, ref int YSize)
        {
            SBStandIn.Put(FP, ref P, PIndex, ref PSize);
            SBStandIn.Put(FQ, ref Q, QIndex, ref QSize);
            SBStandIn.Put(FG, ref G, GIndex, ref GSize);
            SBStandIn.Put(FY, ref Y, YIndex, ref YSize);
        }

        // A new .NET DSA key of PBits
        public void Generate(int PBits, int QBits)
        {
            // QBits is ignored and the size of Q is left to .NET, whose DSACryptoServiceProvider
            // accepts at most 1024-bit keys, while SecureBlackbox generates a key of the requested
            // sizes.
            using (var dsa = new DSACryptoServiceProvider(PBits))
            {
                var parameters = dsa.ExportParameters(true);
                FP = parameters.P;
                FQ = parameters.Q;
                FG = parameters.G;
                FY = parameters.Y;
                FSecret = parameters.X;
                FPublic = SBStandIn.Join(FP, FQ, FG, FY);
            }
        }

        public void ImportPublicKey(byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize)
        {
            FP = SBStandIn.Part(P, PIndex, PSize);
            FQ = SBStandIn.Part(Q, QIndex, QSize);
            FG = SBStandIn.Part(G, GIndex, GSize);
            FY = SBStandIn.Part(Y, YIndex, YSize);
            FPublic = SBStandIn.Join(FP, FQ, FG, FY);
        }
    }

    public class TElECKeyMaterial : TElPublicKeyMaterial
    {
        /// <summary>
        /// Only ImportPublicKey sets this. Generate leaves the public point untouched, unlike
        /// SecureBlackbox, which computes it on the curve when generating.
        /// </summary>
        private byte[] FQX;
        private byte[] FQY;

        public bool DecodePrivateKey(byte[] Blob, int BlobIndex, int BlobSize, ref byte[] D, int DIndex, ref int DSize, ref byte[] Qx, int QxIndex, ref int QxSize, ref byte[] Qy, int QyIndex, ref int QySize, ref int Curve)
        {
            var blob = SBStandIn.Part(Blob, BlobIndex, BlobSize);
            SBStandIn.Put(blob, ref Qx, QxIndex, ref QxSize);
            SBStandIn.Put(blob, ref Qy, QyIndex, ref QySize);
            return SBStandIn.Put(blob, ref D, DIndex, ref DSize);
        }

        public bool EncodePrivateKey(byte[] D, int DIndex, int DSize, byte[] Qx, int QxIndex, int QxSize, byte[] Qy, int QyIndex, int QySize, int Curve, ref byte[] OutBuffer, int OutIndex, ref int OutSize)
        {
            var encoded = SBStandIn.Join(SBStandIn.Part(D, DIndex, DSize), SBStandIn.Part(Qx, QxIndex, QxSize), SBStandIn.Part(Qy, QyIndex, QySize));
            return SBStandIn.Put(encoded, ref OutBuffer, OutIndex, ref OutSize);
        }

        public void ExportPublicKey(ref byte[] QX, int QXIndex, ref int QXSize, ref byte[] QY, int QYIndex, ref int QYSize)
        {
            SBStandIn.Put(FQX, ref QX, QXIndex, ref QXSize);
            SBStandIn.Put(FQY, ref QY, QYIndex, ref QYSize);
        }

        // A random 256-bit private value
        public void Generate() => FSecret = SBStandIn.Random(32);

        public void ImportPublicKey(byte[] QX, int QXIndex, int QXSize, byte[] QY, int QYIndex, int QYSize)
        {
            FQX = SBStandIn.Part(QX, QXIndex, QXSize);
            FQY = SBStandIn.Part(QY, QYIndex, QYSize);
            FPublic = SBStandIn.Join(FQX, FQY);
        }
    }

    public class TElEdDSAKeyMaterial : TElPublicKeyMaterial
    {
    }

    public class TElElGamalKeyMaterial : TElPublicKeyMaterial
    {
        public void LoadPublic(byte[] P, int PIndex, int PSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize) => FPublic = SBStandIn.Join(SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(G, GIndex, GSize), SBStandIn.Part(Y, YIndex, YSize));

        public void LoadSecret(byte[] P, int PIndex, int PSize, byte[] G, int GIndex, int GSize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize) => FSecret = SBStandIn.Join(SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(G, GIndex, GSize), SBStandIn.Part(Y, YIndex, YSize), SBStandIn.Part(X, XIndex, XSize));
    }

    public class TElGOST94KeyMaterial : TElPublicKeyMaterial
    {
        public void LoadPublic(byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] A, int AIndex, int ASize, byte[] Y, int YIndex, int YSize) => FPublic = SBStandIn.Join(SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(Q, QIndex, QSize), SBStandIn.Part(A, AIndex, ASize), SBStandIn.Part(Y, YIndex, YSize));

        public void LoadSecret(byte[] P, int PIndex, int PSize, byte[] Q, int QIndex, int QSize, byte[] A, int AIndex, int ASize, byte[] Y, int YIndex, int YSize, byte[] X, int XIndex, int XSize) => FSecret = SBStandIn.Join(SBStandIn.Part(P, PIndex, PSize), SBStandIn.Part(Q, QIndex, QSize), SBStandIn.Part(A, AIndex, ASize), SBStandIn.Part(Y, YIndex, YSize), SBStandIn.Part(X, XIndex, XSize));
    }

    public class TElGOST2001KeyMaterial : TElPublicKeyMaterial
    {
        // A random 256-bit private value
        public void Generate() => FSecret = SBStandIn.Random(32);
    }

    public class TElDHKeyMaterial : TElPublicKeyMaterial
    {
        private byte[] FPeerY;

        public void LoadPeerY(byte[] Y, int YStartIndex, int YSize) => FPeerY = SBStandIn.Part(Y, YStartIndex, YSize);

        public void LoadPublic(byte[] P, int PStartIndex, int PSize, byte[] G, int GStartIndex, int GSize, byte[] Y, int YStartIndex, int YSize) => FPublic = SBStandIn.Join(SBStandIn.Part(P, PStartIndex, PSize), SBStandIn.Part(G, GStartIndex, GSize), SBStandIn.Part(Y, YStartIndex, YSize));
    }

    public class TElSRPKeyMaterial : TElPublicKeyMaterial
    {
        internal byte[] FClientPublicValue;
        internal byte[] FServerKeyParam;

        public void LoadClientPublicValue(byte[] A) => FClientPublicValue = A;

        public bool LoadPublic(byte[] Buffer) => (FPublic = Buffer) != null;

        public bool LoadPublic(byte[] N, byte[] G, byte[] Salt, byte[] V) => (FPublic = SBStandIn.Join(N, G, Salt, V)).Length > 0;

        public void LoadPublicValues(byte[] N, byte[] g, byte[] s, byte[] B) => FPublic = SBStandIn.Join(N, g, s, B);

        public void LoadVerifier(byte[] N, byte[] g, byte[] s, byte[] V) => FSecret = SBStandIn.Join(N, g, s, V);

        // The server's random value
        public void PrepareServerKeyParam() => FServerKeyParam = SBStandIn.Random(32);
    }

    public class TElPublicKeyCrypto
    {
        // A class reference, as the factory registers it
        public class MetaClass
        {
            internal readonly Type FType;

            public MetaClass(Type type)
            {
                FType = type;
            }
        }

        private byte[] FInput;
        private byte[] FSignature;
        private Stream FOutput;
        private byte[] FParameters;

        private void Begin(byte[] InBuffer, int InIndex, int InSize) => FInput = SBStandIn.Part(InBuffer, InIndex, InSize);

        private void Begin(Stream InStream, Stream OutStream, int Count)
        {
            FInput = SBStandIn.Read(InStream, Count);
            FOutput = OutStream;
        }

        private void End() => SBStandIn.Write(FOutput, FInput);

        private bool End(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => SBStandIn.Put(FInput, ref OutBuffer, OutIndex, ref OutSize);

        private TSBPublicKeyVerificationResult Check(byte[] data, byte[] signature) => SBStandIn.Same(data, signature) ? TSBPublicKeyVerificationResult.pkvrSuccess : TSBPublicKeyVerificationResult.pkvrInvalidSignature;

        private static void Copy(Stream InStream, Stream OutStream, int Count) => SBStandIn.Write(OutStream, SBStandIn.Read(InStream, Count));

        private static void Copy(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => SBStandIn.Put(SBStandIn.Part(InBuffer, InIndex, InSize), ref OutBuffer, OutIndex, ref OutSize);

        public void BeginDecrypt(Stream InStream, Stream OutStream, int Count) => Begin(InStream, OutStream, Count);

        public void BeginDecrypt(byte[] InBuffer, int InIndex, int InSize) => Begin(InBuffer, InIndex, InSize);

        public void BeginEncrypt(Stream InStream, Stream OutStream, int Count) => Begin(InStream, OutStream, Count);

        public void BeginEncrypt(byte[] InBuffer, int InIndex, int InSize) => Begin(InBuffer, InIndex, InSize);

        public void BeginSign(Stream InStream, Stream OutStream, int Count) => Begin(InStream, OutStream, Count);

        public void BeginSign(byte[] InBuffer, int InIndex, int InSize) => Begin(InBuffer, InIndex, InSize);

        public void BeginSignDetached(Stream InStream, Stream OutStream, int Count) => Begin(InStream, OutStream, Count);

        public void BeginSignDetached(byte[] InBuffer, int InIndex, int InSize) => Begin(InBuffer, InIndex, InSize);

        public void BeginVerify(Stream InStream, Stream OutStream, int Count) => Begin(InStream, OutStream, Count);

        public void BeginVerify(byte[] InBuffer, int InIndex, int InSize) => Begin(InBuffer, InIndex, InSize);

        public void BeginVerifyDetached(Stream InStream, Stream SigStream, int InCount, int SigCount)
        {
            FInput = SBStandIn.Read(InStream, InCount);
            FSignature = SBStandIn.Read(SigStream, SigCount);
        }

        public void BeginVerifyDetached(byte[] InBuffer, int InIndex, int InSize, byte[] SigBuffer, int SigIndex, int SigSize)
        {
            FInput = SBStandIn.Part(InBuffer, InIndex, InSize);
            FSignature = SBStandIn.Part(SigBuffer, SigIndex, SigSize);
        }

        public void CancelAsyncOperation()
        {
            FInput = null;
            FSignature = null;
        }

        public void Decrypt(Stream InStream, Stream OutStream, int Count) => Copy(InStream, OutStream, Count);

        public void Decrypt(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public TElKeyMaterial DecryptKey(byte[] EncKey, int EncKeyStartIndex, int EncKeySize, byte[] EncKeyAlgOID, byte[] EncKeyAlgParams)
        {
            var key = new TElSymmetricKeyMaterial();
            key.Load(EncKey, EncKeyStartIndex, EncKeySize);
            return key;
        }

        public void Encrypt(Stream InStream, Stream OutStream, int Count) => Copy(InStream, OutStream, Count);

        public void Encrypt(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void EndDecrypt() => End();

        public bool EndDecrypt(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => End(ref OutBuffer, OutIndex, ref OutSize);

        public void EndEncrypt() => End();

        public bool EndEncrypt(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => End(ref OutBuffer, OutIndex, ref OutSize);

        public void EndSign() => End();

        public bool EndSign(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => End(ref OutBuffer, OutIndex, ref OutSize);

        public void EndSignDetached() => End();

        public bool EndSignDetached(ref byte[] OutBuffer, int OutIndex, ref int OutSize) => End(ref OutBuffer, OutIndex, ref OutSize);

        /// <summary>
        /// Reports success with no signature check, after writing the input to the output stream
        /// unchanged, while SecureBlackbox verifies the signature and can report
        /// pkvrInvalidSignature.
        /// </summary>
        public TSBPublicKeyVerificationResult EndVerify()
        {
            End();
            return TSBPublicKeyVerificationResult.pkvrSuccess;
        }

        public bool EndVerify(ref byte[] OutBuffer, int OutIndex, ref int OutSize, ref TSBPublicKeyVerificationResult VerificationResult)
        {
            VerificationResult = TSBPublicKeyVerificationResult.pkvrSuccess;
            return End(ref OutBuffer, OutIndex, ref OutSize);
        }

        public TSBPublicKeyVerificationResult EndVerifyDetached() => Check(FInput, FSignature);

        public void LoadParameters(TElAlgorithmIdentifier AlgorithmIdentifier) => FParameters = AlgorithmIdentifier.FParameters;

        public void SaveParameters(TElAlgorithmIdentifier AlgorithmIdentifier) => AlgorithmIdentifier.FParameters = FParameters;

        public void Sign(Stream InStream, Stream OutStream, int Count) => Copy(InStream, OutStream, Count);

        public void Sign(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        public void SignDetached(Stream InStream, Stream OutStream, int Count) => Copy(InStream, OutStream, Count);

        public void SignDetached(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize) => Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);

        /// <summary>
        /// Success is returned for any input, while SecureBlackbox checks the signature before
        /// reporting pkvrSuccess.
        /// </summary>
        public TSBPublicKeyVerificationResult Verify(Stream InStream, Stream OutStream, int Count)
        {
            Copy(InStream, OutStream, Count);
            return TSBPublicKeyVerificationResult.pkvrSuccess;
        }

        public TSBPublicKeyVerificationResult Verify(byte[] InBuffer, int InIndex, int InSize, ref byte[] OutBuffer, int OutIndex, ref int OutSize)
        {
            Copy(InBuffer, InIndex, InSize, ref OutBuffer, OutIndex, ref OutSize);
            return TSBPublicKeyVerificationResult.pkvrSuccess;
        }

        public TSBPublicKeyVerificationResult VerifyDetached(Stream InStream, Stream SigStream, int InCount, int SigCount) => Check(SBStandIn.Read(InStream, InCount), SBStandIn.Read(SigStream, SigCount));

        public TSBPublicKeyVerificationResult VerifyDetached(byte[] InBuffer, int InIndex, int InSize, byte[] SigBuffer, int SigIndex, int SigSize) => Check(SBStandIn.Part(InBuffer, InIndex, InSize), SBStandIn.Part(SigBuffer, SigIndex, SigSize));
    }

    public class TElRSAPublicKeyCrypto : TElPublicKeyCrypto
    {
    }

    public class TElDSAPublicKeyCrypto : TElPublicKeyCrypto
    {
        public void DecodeSignature(byte[] Sig, int SigIndex, int SigSize, ref byte[] R, int RIndex, ref int RSize, ref byte[] S, int SIndex, ref int SSize)
        {
            SBStandIn.Put(SBStandIn.Half(Sig, SigIndex, SigSize, false), ref R, RIndex, ref RSize);
            SBStandIn.Put(SBStandIn.Half(Sig, SigIndex, SigSize, true), ref S, SIndex, ref SSize);
        }

        /// <summary>
        /// R and S are joined end to end, while SecureBlackbox encodes them as a DER SEQUENCE of
        /// two INTEGERs.
        /// </summary>
        public void EncodeSignature(byte[] R, int RIndex, int RSize, byte[] S, int SIndex, int SSize, ref byte[] Sig, int SigIndex, ref int SigSize) => SBStandIn.Put(SBStandIn.Join(SBStandIn.Part(R, RIndex, RSize), SBStandIn.Part(S, SIndex, SSize)), ref Sig, SigIndex, ref SigSize);
    }

    public class TElECDSAPublicKeyCrypto : TElDSAPublicKeyCrypto
    {
    }

    public class TElEdDSAPublicKeyCrypto : TElPublicKeyCrypto
    {
    }

    public class TElElGamalPublicKeyCrypto : TElPublicKeyCrypto
    {
        public void DecodeResult(byte[] Blob, int BlobIndex, int BlobSize, ref byte[] A, int AIndex, ref int ASize, ref byte[] B, int BIndex, ref int BSize)
        {
            SBStandIn.Put(SBStandIn.Half(Blob, BlobIndex, BlobSize, false), ref A, AIndex, ref ASize);
            SBStandIn.Put(SBStandIn.Half(Blob, BlobIndex, BlobSize, true), ref B, BIndex, ref BSize);
        }

        public void EncodeResult(byte[] A, int AIndex, int ASize, byte[] B, int BIndex, int BSize, ref byte[] Blob, int BlobIndex, ref int BlobSize) => SBStandIn.Put(SBStandIn.Join(SBStandIn.Part(A, AIndex, ASize), SBStandIn.Part(B, BIndex, BSize)), ref Blob, BlobIndex, ref BlobSize);
    }

    public class TElECDHPublicKeyCrypto : TElPublicKeyCrypto
    {
    }

    public class TElDHPublicKeyCrypto : TElPublicKeyCrypto
    {
    }

    public class TElSRPPublicKeyCrypto : TElPublicKeyCrypto
    {
        private byte[] FPremasterSecret;

        // The client's premaster secret: its user name and password, unencrypted
        public void GetClientKeyParam(string UserName, string UserPassword, ref byte[] EncPMS) => EncPMS = SBStandIn.Copy(FPremasterSecret = Encoding.UTF8.GetBytes(UserName + ":" + UserPassword));

        public void GetServerKey(ref byte[] PMS) => PMS = SBStandIn.Copy(FPremasterSecret);

        public void GetServerKeyParam(ref byte[] EncPMS) => EncPMS = SBStandIn.Copy(FPremasterSecret);

        // A prime's last bit is set
        public static bool IsTrustedPrime(byte[] N) => N != null && N.Length > 0 && (N[N.Length - 1] & 1) == 1;
    }

    public class TElPublicKeyCryptoFactory
    {
        private readonly List<TElPublicKeyCrypto.MetaClass> FClasses = new List<TElPublicKeyCrypto.MetaClass>();

        // An instance of the last registered class
        public TElPublicKeyCrypto CreateInstance(byte[] OID) => FClasses.Count > 0 ? (TElPublicKeyCrypto)Activator.CreateInstance(FClasses[FClasses.Count - 1].FType) : null;

        public TElPublicKeyCrypto CreateInstance(int Alg) => CreateInstance((byte[])null);

        public TElPublicKeyMaterial CreateKeyInstance(TElCustomCryptoKey Key)
        {
            var key = new TElPublicKeyMaterial();
            key.AssignCryptoKey(Key);
            return key;
        }

        public TElPublicKeyMaterial CreateKeyInstance(int Alg) => new TElPublicKeyMaterial();

        /// <summary>
        /// The password is ignored and the bytes are kept as they are, with no parsing of the key
        /// format, while SecureBlackbox decodes the key and uses the password for encrypted ones.
        /// </summary>
        public TElPublicKeyMaterial CreateKeyInstance(Stream Stream, string Password, int Count)
        {
            var key = new TElPublicKeyMaterial();
            key.LoadSecret(Stream, Count);
            return key;
        }

        public TElPublicKeyMaterial CreateKeyInstance(byte[] Buffer, int Index, int Size, string Password)
        {
            var key = new TElPublicKeyMaterial();
            key.LoadSecret(Buffer, Index, Size);
            return key;
        }

        /// <summary>
        /// True for any algorithm once any class is registered, and CreateInstance likewise ignores
        /// the OID and algorithm, while SecureBlackbox checks which registered class supports it.
        /// </summary>
        public bool IsAlgorithmSupported(byte[] OID) => FClasses.Count > 0;

        public bool IsAlgorithmSupported(int Alg) => FClasses.Count > 0;

        public void RegisterClass(TElPublicKeyCrypto.MetaClass Cls) => FClasses.Add(Cls);
    }
}
