// Stand-in for EldoS SecureBlackbox (SBOCSPClient: OCSP requests and responses), which no package registry
// serves. Plain: no responder is asked; a request is handed back as its reply, and a response keeps its bytes.
using System;
using System.Collections.Generic;
using SBPKCS7Utils;
using SBPKICommon;
using SBTypes;
using SBX509;

namespace SBOCSPClient
{
    public class TElOCSPSingleResponse
    {
        internal byte[] FData;
    }

    public class TElOCSPClient
    {
        private byte[] FRequest;
        private byte[] FReply;
        private DateTime FThisUpdate;

        // The request carries a random nonce
        public int CreateRequest(ref byte[] Request)
        {
            FRequest = SBStandIn.Random(16);
            Request = SBStandIn.Copy(FRequest);
            return 0;
        }

        // 0 good, 2 unknown: a certificate is good once a reply was processed
        public short GetCertStatus(int Index) => (short)(FReply != null ? 0 : 2);

        /// <summary>
        /// Gives the time the reply was processed as the next update too, while SecureBlackbox
        /// reads the nextUpdate field of the response.
        /// </summary>
        public DateTime GetNextUpdate(int Index) => FThisUpdate;

        public int GetRevocationReason(int Index) => 0;

        public DateTime GetRevocationTime(int Index) => DateTime.MinValue;

        public DateTime GetThisUpdate(int Index) => FThisUpdate;

        public int PerformRequest(ref short ServerResult, ref byte[] Reply)
        {
            Reply = SBStandIn.Copy(FRequest);
            return ProcessReply(Reply, ref ServerResult);
        }

        public int ProcessReply(byte[] Reply, ref short ServerResult)
        {
            FReply = Reply;
            FThisUpdate = DateTime.UtcNow;
            ServerResult = 0;
            return 0;
        }

        public bool SupportsLocation(string URI) => URI.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || URI.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
    }

    public class TElFileOCSPClient : TElOCSPClient
    {
    }

    public class TElOCSPResponse
    {
        internal byte[] FData;
        private readonly List<TElOCSPSingleResponse> FResponses = new List<TElOCSPSingleResponse>();
        private TElX509Certificate FSigner;

        public void Assign(TElOCSPResponse Source)
        {
            Clear();
            FData = SBStandIn.Copy(Source.FData);
            FResponses.AddRange(Source.FResponses);
            FSigner = Source.FSigner;
        }

        public void Clear()
        {
            FData = null;
            FResponses.Clear();
            FSigner = null;
        }

        public bool EqualsTo(TElOCSPResponse OtherResponse) => SBStandIn.Same(FData, OtherResponse.FData);

        /// <summary>
        /// Returns the last loaded entry whatever certificate is asked for, or -1 when none is
        /// loaded, while SecureBlackbox searches the response for the entry that matches the
        /// certificate and issuer.
        /// </summary>
        public int FindResponse(TElPKCS7Issuer Signer, TElX509Certificate Issuer) => FResponses.Count - 1;

        public int FindResponse(TElX509Certificate Cert, TElX509Certificate Issuer) => FResponses.Count - 1;

        public byte[] GetOCSPResponseHash(int Alg) => SBStandIn.Hash(Alg, FData);

        public TElOCSPSingleResponse GetResponse(int Index) => FResponses[Index];

        public TElX509Certificate GetSignerCertificate() => FSigner;

        public bool IsSignerCertificate(TElX509Certificate Certificate) => FSigner != null && FSigner.SameCertificate(Certificate);

        public void Load(byte[] Buffer, int StartIndex, int Size)
        {
            FData = SBStandIn.Part(Buffer, StartIndex, Size);
            FResponses.Add(new TElOCSPSingleResponse { FData = FData });
        }

        public bool Save(ref byte[] Buffer, int StartIndex, ref int Size) => SBStandIn.Put(FData, ref Buffer, StartIndex, ref Size);

        public bool SaveBasic(ref byte[] Buffer, int StartIndex, ref int Size) => Save(ref Buffer, StartIndex, ref Size);

        public bool SaveFull(ref byte[] Buffer, int StartIndex, ref int Size) => Save(ref Buffer, StartIndex, ref Size);

        /// <summary>
        /// Reports valid whenever bytes are loaded, with no signature check, while SecureBlackbox
        /// verifies the response's signature.
        /// </summary>
        public TSBCMSSignatureValidity Validate() => FData != null ? TSBCMSSignatureValidity.csvValid : TSBCMSSignatureValidity.csvInvalid;

        // The CA that validated the response is its signer
        public TSBCMSSignatureValidity Validate(TElX509Certificate CACertificate)
        {
            FSigner = FData != null ? CACertificate : null;
            return Validate();
        }
    }
}

namespace SBPKICommon
{
    public enum TSBCMSSignatureValidity
    {
        csvValid,
        csvInvalid,
        csvSignerNotFound,
        csvGeneralFailure
    }
}

namespace SBPKCS7Utils
{
    public class TElPKCS7Issuer
    {
    }

    public class TElPKCS7Attributes
    {
    }
}
