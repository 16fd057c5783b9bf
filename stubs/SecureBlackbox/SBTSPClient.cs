// Stand-in for EldoS SecureBlackbox (SBTSPClient, SBTSPCommon, SBSocketTSPClient: timestamping clients), which
// no package registry serves. Plain: no timestamping authority is asked; the hash handed in comes back as the reply.
using SBTypes;
using SBX509;

namespace SBTSPCommon
{
    public class TElTSPInfo
    {
        internal byte[] FData;

        public void Reset() => FData = null;
    }
}

namespace SBTSPClient
{
    public class TElClientTSPInfo : SBTSPCommon.TElTSPInfo
    {
        private TElX509Certificate FSignerCertificate;

        // The signer's certificate is not in a reply handed back unchanged
        public TElX509Certificate GetSignerCertificate() => FSignerCertificate;

        public int ParseCMS(byte[] CMSData) => ParseCMS(CMSData, false);

        public int ParseCMS(byte[] CMSData, bool NoOuterInfo)
        {
            FData = CMSData;
            FSignerCertificate = null;
            return 0;
        }
    }

    public class TElCustomTSPClient
    {
        public int Timestamp(byte[] HashedData, out int ServerResult, out int FailureInfo, out byte[] ReplyCMS)
        {
            ServerResult = 0;
            FailureInfo = 0;
            ReplyCMS = SBStandIn.Copy(HashedData);
            return 0;
        }
    }

    public class TElFileTSPClient : TElCustomTSPClient
    {
    }
}

namespace SBSocketTSPClient
{
    public class TElSocketTSPClient : SBTSPClient.TElCustomTSPClient
    {
    }
}
