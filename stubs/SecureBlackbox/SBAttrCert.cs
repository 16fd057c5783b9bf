// Stand-in for EldoS SecureBlackbox (SBAttrCert: attribute certificates), which no package registry serves.
using System.IO;
using SBTypes;
using SBX509;

namespace SBAttrCert
{
    public class TElAttributeCertificate
    {
        private byte[] FData;

        public void LoadFromFile(string Filename) => FData = File.ReadAllBytes(Filename);

        public void LoadFromStream(Stream Strm) => FData = SBStandIn.Read(Strm, 0);

        public bool Validate(TElX509Certificate IssuerCert) => FData != null && IssuerCert.FData != null;
    }
}
