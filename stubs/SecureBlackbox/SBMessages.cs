// Stand-in for EldoS SecureBlackbox (SBMessages: CMS/PKCS#7 messages), which no package registry serves.
// Plain: signing, countersigning, timestamping and verifying hand the message back unchanged (a signature
// verifies when it is the data handed back by signing); compressing is .NET's deflate; encrypting with a key is
// .NET's AES, and without one hands the message back unchanged.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using SBASN1Tree;
using SBDC;
using SBPKCS7;
using SBPKCS7Utils;
using SBSymmetricCrypto;
using SBTSPClient;
using SBTypes;
using SBUtils;
using SBX509;

namespace SBMessages
{
    // What the message classes share: results, and handing data on to a buffer or a stream
    internal static class SBMessageResults
    {
        internal const int ErrorBufferTooSmall = 0x2001;
        internal const int ErrorInvalidSignature = 0x2018;

        internal static int Put(byte[] data, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(data, ref OutBuffer, 0, ref OutSize);

        internal static int Put(byte[] data, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize)
        {
            SBStandIn.Put(data, ref OutBuffer, OutStartIndex, ref OutSize);
            return 0;
        }

        // Into the caller's own buffer, which is not replaced: too small a buffer is refused with the size it needs
        internal static int PutInto(byte[] data, byte[] OutBuffer, int OutStartIndex, ref int OutSize)
        {
            var fits = OutBuffer != null && OutBuffer.Length - OutStartIndex >= data.Length;
            if (fits)
            {
                data.CopyTo(OutBuffer, OutStartIndex);
            }

            OutSize = data.Length;
            return fits ? 0 : ErrorBufferTooSmall;
        }

        internal static int Write(Stream OutStream, byte[] data)
        {
            SBStandIn.Write(OutStream, data);
            return 0;
        }

        internal static int Check(byte[] data, byte[] signature) => SBStandIn.Same(data, signature) ? 0 : ErrorInvalidSignature;
    }

    public class TElMessageSigner
    {
        private static int Initiate(byte[] data, byte[] AdditionalData, ref TElDCAsyncState State)
        {
            State = new TElDCAsyncState { FData = data, FAdditionalData = AdditionalData };
            return 0;
        }

        public int CompleteAsyncSign(Stream OutStream, TElDCAsyncState AsyncState) => SBMessageResults.Write(OutStream, AsyncState.FData);

        public int CompleteAsyncSign(ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, TElDCAsyncState AsyncState) => SBMessageResults.Put(AsyncState.FData, ref OutBuffer, OutStartIndex, ref OutSize);

        /// <summary>
        /// AsyncState is ignored in this overload: the output is the input stream's bytes, not the
        /// data kept when signing was started, while SecureBlackbox completes the message from the
        /// state.
        /// </summary>
        public int CompleteAsyncSign(Stream InStream, Stream OutStream, TElDCAsyncState AsyncState, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int CompleteAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, TElDCAsyncState AsyncState) => SBMessageResults.Put(SBStandIn.Part(InBuffer, InStartIndex, InSize), ref OutBuffer, OutStartIndex, ref OutSize);

        public int Countersign(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(InBuffer, ref OutBuffer, ref OutSize);

        public int Countersign(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public static byte[] ExtractAdditionalDataFromAsyncState(TElDCAsyncState State) => State.FAdditionalData;

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ref TElDCAsyncState State)
        {
            var data = SBStandIn.Part(InBuffer, InStartIndex, InSize);
            SBMessageResults.Put(data, ref OutBuffer, OutStartIndex, ref OutSize);
            return Initiate(data, AdditionalData, ref State);
        }

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ref TElDCAsyncState State) => InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer, OutStartIndex, ref OutSize, Detached, Pars, AdditionalData, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, bool Detached, ref TElDCAsyncState State) => InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer, OutStartIndex, ref OutSize, Detached, null, null, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ref TElDCAsyncState State) => InitiateAsyncSign(InBuffer, InStartIndex, InSize, ref OutBuffer, OutStartIndex, ref OutSize, Detached, null, null, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, bool Detached, ref TElDCAsyncState State) => Initiate(SBStandIn.Part(InBuffer, InStartIndex, InSize), null, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ref TElDCAsyncState State) => Initiate(SBStandIn.Part(InBuffer, InStartIndex, InSize), null, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ref TElDCAsyncState State) => Initiate(SBStandIn.Part(InBuffer, InStartIndex, InSize), AdditionalData, ref State);

        public int InitiateAsyncSign(byte[] InBuffer, int InStartIndex, int InSize, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ref TElDCAsyncState State) => Initiate(SBStandIn.Part(InBuffer, InStartIndex, InSize), AdditionalData, ref State);

        public int InitiateAsyncSign(Stream InStream, bool Detached, ref TElDCAsyncState State, long InCount) => Initiate(SBStandIn.Read(InStream, InCount), null, ref State);

        public int InitiateAsyncSign(Stream InStream, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ref TElDCAsyncState State, long InCount) => Initiate(SBStandIn.Read(InStream, InCount), null, ref State);

        public int InitiateAsyncSign(Stream InStream, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ref TElDCAsyncState State, long InCount) => Initiate(SBStandIn.Read(InStream, InCount), AdditionalData, ref State);

        public int InitiateAsyncSign(Stream InStream, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ref TElDCAsyncState State, long InCount) => Initiate(SBStandIn.Read(InStream, InCount), AdditionalData, ref State);

        public int InitiateAsyncSign(Stream InStream, Stream OutStream, bool Detached, ref TElDCAsyncState State, long InCount) => InitiateAsyncSign(InStream, OutStream, Detached, null, null, ref State, InCount);

        public int InitiateAsyncSign(Stream InStream, Stream OutStream, bool Detached, TSBDCAsyncSignMethod AsyncSignMethod, ref TElDCAsyncState State, long InCount) => InitiateAsyncSign(InStream, OutStream, Detached, null, null, ref State, InCount);

        public int InitiateAsyncSign(Stream InStream, Stream OutStream, bool Detached, TElDCParameters Pars, byte[] AdditionalData, ref TElDCAsyncState State, long InCount)
        {
            var data = SBStandIn.Read(InStream, InCount);
            SBMessageResults.Write(OutStream, data);
            return Initiate(data, AdditionalData, ref State);
        }

        public int InitiateAsyncSign(Stream InStream, Stream OutStream, bool Detached, TElDCParameters Pars, TSBDCAsyncSignMethod AsyncSignMethod, byte[] AdditionalData, ref TElDCAsyncState State, long InCount) => InitiateAsyncSign(InStream, OutStream, Detached, Pars, AdditionalData, ref State, InCount);

        /// <summary>
        /// Detached is ignored, so the output always carries the whole content even where
        /// SecureBlackbox would give only the signature.
        /// </summary>
        public int Sign(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize, bool Detached) => SBMessageResults.Put(InBuffer, ref OutBuffer, ref OutSize);

        public int Sign(Stream InStream, Stream OutStream, bool Detached, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int Sign(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize, bool Detached) => SBMessageResults.PutInto(SBStandIn.Part(InBuffer, InStartIndex, InSize), OutBuffer, OutStartIndex, ref OutSize);

        public int Timestamp(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int Timestamp(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.Put(SBStandIn.Part(InBuffer, InStartIndex, InSize), ref OutBuffer, OutStartIndex, ref OutSize);

        /// <summary>
        /// SigIndex is ignored; no countersignature is picked out or timestamped.
        /// </summary>
        public int TimestampCountersignature(Stream InStream, Stream OutStream, int SigIndex, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int TimestampCountersignature(byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, int SigIndex) => SBMessageResults.Put(SBStandIn.Part(InBuffer, InStartIndex, InSize), ref OutBuffer, OutStartIndex, ref OutSize);
    }

    public class TElMessageVerifier
    {
        private readonly List<TElPKCS7Issuer> FCertIDs = new List<TElPKCS7Issuer>();
        private readonly List<TElPKCS7Issuer> FCountersignatureCertIDs = new List<TElPKCS7Issuer>();
        private readonly List<TElPKCS7Attributes> FCountersignatureAttributes = new List<TElPKCS7Attributes>();
        private readonly List<int> FCountersignatureResults = new List<int>();

        // A message handed back by the signer carries no certificate identifiers
        public void ExtractCertificateIDs(TElPKCS7Message Msg, bool AuthData) => FCertIDs.Clear();

        // The signer's certificate is not in a message handed back by the signer
        public TElX509Certificate FindSignerCertificate(TElPKCS7Signer Signer) => null;

        public TElPKCS7Issuer GetCertIDs(int Index) => FCertIDs[Index];

        public TElPKCS7Attributes GetCountersignatureAttributes(int Index) => FCountersignatureAttributes[Index];

        public TElPKCS7Issuer GetCountersignatureCertIDs(int Index) => FCountersignatureCertIDs[Index];

        /// <summary>
        /// No method here ever fills the countersignature lists, so each of these getters throws
        /// ArgumentOutOfRangeException from List for any index; SecureBlackbox fills them when a
        /// message with countersignatures is verified.
        /// </summary>
        public int GetCountersignatureVerificationResults(int Index) => FCountersignatureResults[Index];

        public int InternalVerify(Stream Source, Stream Signature, Stream Output, long SourceCount, long SigCount)
        {
            var data = SBStandIn.Read(Source, SourceCount);
            SBMessageResults.Write(Output, data);
            return SBMessageResults.Check(data, SBStandIn.Read(Signature, SigCount));
        }

        // A signature handed back by the signer carries its content
        public static bool IsSignatureDetached(byte[] Signature) => false;

        public static bool IsSignatureDetached(Stream Signature, long Count) => false;

        public static bool IsSignatureDetached(byte[] Signature, int StartIndex, int Size) => false;

        public void Reset()
        {
            FCertIDs.Clear();
            FCountersignatureCertIDs.Clear();
            FCountersignatureAttributes.Clear();
            FCountersignatureResults.Clear();
        }

        public int Verify(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(InBuffer, ref OutBuffer, ref OutSize);

        public int Verify(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int Verify(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.PutInto(SBStandIn.Part(InBuffer, InStartIndex, InSize), OutBuffer, OutStartIndex, ref OutSize);

        // Such a message holds no signatures that could fail
        public int VerifyAllSignatures(TElPKCS7SignedData Data, TElByteArrayList Hashes) => 0;

        public int VerifyAllSignatures2(TElPKCS7Message Msg, TElASN1DataSource DataSource) => 0;

        public int VerifyDetached(byte[] Buffer, byte[] Signature) => SBMessageResults.Check(Buffer, Signature);

        public int VerifyDetached(Stream InStream, Stream SigStream, long InCount, long SigCount) => SBMessageResults.Check(SBStandIn.Read(InStream, InCount), SBStandIn.Read(SigStream, SigCount));

        public int VerifyDetached(byte[] InBuffer, int InStartIndex, int InSize, byte[] SigBuffer, int SigStartIndex, int SigSize) => SBMessageResults.Check(SBStandIn.Part(InBuffer, InStartIndex, InSize), SBStandIn.Part(SigBuffer, SigStartIndex, SigSize));
    }

    public class TElMessageEncryptor
    {
        internal static byte[] Encrypt(byte[] data, byte[] Key, bool encrypt) => Key == null ? data : encrypt ? TElSymmetricCrypto.Encrypt(0, Key, null, TSBSymmetricCryptoMode.cmCBC, data) : TElSymmetricCrypto.Decrypt(0, Key, null, TSBSymmetricCryptoMode.cmCBC, data);

        public int Encrypt(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => Encrypt(InBuffer, ref OutBuffer, ref OutSize, null);

        public int Encrypt(Stream InStream, Stream OutStream, long InCount) => Encrypt(InStream, OutStream, null, InCount);

        public int Encrypt(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize, byte[] Key) => SBMessageResults.Put(Encrypt(InBuffer, Key, true), ref OutBuffer, ref OutSize);

        public int Encrypt(Stream InStream, Stream OutStream, byte[] Key, long InCount) => SBMessageResults.Write(OutStream, Encrypt(SBStandIn.Read(InStream, InCount), Key, true));

        public int Encrypt(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => Encrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize, null);

        public int Encrypt(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize, byte[] Key) => SBMessageResults.PutInto(Encrypt(SBStandIn.Part(InBuffer, InStartIndex, InSize), Key, true), OutBuffer, OutStartIndex, ref OutSize);
    }

    public class TElMessageDecryptor
    {
        private readonly List<TElPKCS7Issuer> FCertIDs = new List<TElPKCS7Issuer>();

        public int Decrypt(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => Decrypt(InBuffer, ref OutBuffer, ref OutSize, null);

        public int Decrypt(Stream InStream, Stream OutStream, long InCount) => Decrypt(InStream, OutStream, null, InCount);

        public int Decrypt(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize, byte[] Key) => SBMessageResults.Put(TElMessageEncryptor.Encrypt(InBuffer, Key, false), ref OutBuffer, ref OutSize);

        public int Decrypt(Stream InStream, Stream OutStream, byte[] Key, long InCount) => SBMessageResults.Write(OutStream, TElMessageEncryptor.Encrypt(SBStandIn.Read(InStream, InCount), Key, false));

        public int Decrypt(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => Decrypt(InBuffer, InStartIndex, InSize, OutBuffer, OutStartIndex, ref OutSize, null);

        public int Decrypt(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize, byte[] Key) => SBMessageResults.PutInto(TElMessageEncryptor.Encrypt(SBStandIn.Part(InBuffer, InStartIndex, InSize), Key, false), OutBuffer, OutStartIndex, ref OutSize);

        // A message encrypted by the encryptor names no recipients
        public TElPKCS7Issuer GetCertIDs(int Index) => FCertIDs[Index];

        // Whether it was encrypted with a key rather than for recipients: a message of the stand-in names no recipients
        public static bool IsConventionallyEncrypted(byte[] Buffer) => Buffer != null;
    }

    public class TElMessageCompressor
    {
        internal static byte[] Deflate(byte[] data, bool compress)
        {
            var output = new MemoryStream();
            if (compress)
            {
                using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
            }
            else
            {
                using (var inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
                {
                    inflate.CopyTo(output);
                }
            }

            return output.ToArray();
        }

        /// <summary>
        /// The output is bare deflate data rather than the CMS compressed-data message
        /// SecureBlackbox writes, so the decompressor here can read only what this compressor
        /// wrote, and a message compressed by the real library fails in the inflate step.
        /// </summary>
        public int Compress(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(Deflate(InBuffer, true), ref OutBuffer, ref OutSize);

        public int Compress(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, Deflate(SBStandIn.Read(InStream, InCount), true));

        public int Compress(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.PutInto(Deflate(SBStandIn.Part(InBuffer, InStartIndex, InSize), true), OutBuffer, OutStartIndex, ref OutSize);
    }

    public class TElMessageDecompressor
    {
        public int Decompress(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(TElMessageCompressor.Deflate(InBuffer, false), ref OutBuffer, ref OutSize);

        public int Decompress(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, TElMessageCompressor.Deflate(SBStandIn.Read(InStream, InCount), false));

        public int Decompress(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.PutInto(TElMessageCompressor.Deflate(SBStandIn.Part(InBuffer, InStartIndex, InSize), false), OutBuffer, OutStartIndex, ref OutSize);
    }

    public class TElMessageTimestamper
    {
        private readonly List<TElCustomTSPClient> FTSPClients = new List<TElCustomTSPClient>();

        public int AddTSPClient(TElCustomTSPClient Client)
        {
            FTSPClients.Add(Client);
            return FTSPClients.Count - 1;
        }

        public void RemoveTSPClient(TElCustomTSPClient Client) => FTSPClients.Remove(Client);

        public void RemoveTSPClient(int Index) => FTSPClients.RemoveAt(Index);

        /// <summary>
        /// The registered TSP clients are never called, so no timestamping service is contacted;
        /// SecureBlackbox requests the timestamp through them.
        /// </summary>
        public int Timestamp(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(InBuffer, ref OutBuffer, ref OutSize);

        public int Timestamp(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int Timestamp(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.PutInto(SBStandIn.Part(InBuffer, InStartIndex, InSize), OutBuffer, OutStartIndex, ref OutSize);
    }

    public class TElMessageTimestampVerifier
    {
        // A timestamp handed back by the timestamper carries its data: it names no detached file
        public static bool IsTimestampDetached(byte[] Timestamp, ref string DataURI, ref string FileName) => false;

        public static bool IsTimestampDetached(Stream Timestamp, ref string DataURI, ref string FileName, long Count) => false;

        public static bool IsTimestampDetached(byte[] Timestamp, int StartIndex, int Size, ref string DataURI, ref string FileName) => false;

        public int Verify(byte[] InBuffer, ref byte[] OutBuffer, ref int OutSize) => SBMessageResults.Put(InBuffer, ref OutBuffer, ref OutSize);

        public int Verify(Stream InStream, Stream OutStream, long InCount) => SBMessageResults.Write(OutStream, SBStandIn.Read(InStream, InCount));

        public int Verify(byte[] InBuffer, int InStartIndex, int InSize, byte[] OutBuffer, int OutStartIndex, ref int OutSize) => SBMessageResults.PutInto(SBStandIn.Part(InBuffer, InStartIndex, InSize), OutBuffer, OutStartIndex, ref OutSize);

        public int VerifyDetached(byte[] Buffer, byte[] Data) => SBMessageResults.Check(Data, Buffer);

        public int VerifyDetached(Stream InStream, Stream DataStream, long InCount, long DataCount) => SBMessageResults.Check(SBStandIn.Read(DataStream, DataCount), SBStandIn.Read(InStream, InCount));

        public int VerifyDetached(byte[] Buffer, int Index, int Size, byte[] DataBuffer, int DataIndex, int DataSize) => SBMessageResults.Check(SBStandIn.Part(DataBuffer, DataIndex, DataSize), SBStandIn.Part(Buffer, Index, Size));
    }
}

namespace SBSMIMESignatures
{
    public class TElSMIMEMessageSigner : SBMessages.TElMessageSigner
    {
    }

    public class TElSMIMEMessageVerifier : SBMessages.TElMessageVerifier
    {
    }
}

namespace SBDC
{
    public enum TSBDCAsyncSignMethod
    {
        asmPKCS1,
        asmPKCS7
    }

    public class TElDCParameters
    {
    }

    // What a signing started on one side carries to where it completes
    public class TElDCAsyncState
    {
        internal byte[] FData;
        internal byte[] FAdditionalData;
    }
}

namespace SBPKCS7
{
    public class TElPKCS7Message
    {
    }

    public class TElPKCS7SignedData
    {
    }

    public class TElPKCS7Signer
    {
    }
}

namespace SBASN1Tree
{
    public class TElASN1DataSource
    {
    }
}

namespace SBUtils
{
    public class TElByteArrayList
    {
    }
}
