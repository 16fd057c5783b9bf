// Stand-in for EldoS SecureBlackbox (SBCertRetriever: fetching an issuer's certificate from a location), which
// no package registry serves. Plain: the location is a file (a path or a file: URI), read from disk.
using System;
using System.IO;
using SBX509;
using SBX509Ext;

namespace SBCertRetriever
{
    public class TElCustomCertificateRetriever
    {
        internal static string LocalPath(string location) => location.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(location).LocalPath : location;

        public TElX509Certificate RetrieveCertificate(TElX509Certificate Certificate, TSBGeneralName NameType, string URL)
        {
            if (!SupportsLocation(NameType, URL))
            {
                return null;
            }

            var retrieved = new TElX509Certificate();
            retrieved.LoadFromBuffer(File.ReadAllBytes(LocalPath(URL)));
            return retrieved;
        }

        public bool SupportsLocation(TSBGeneralName NameType, string URI) => NameType == TSBGeneralName.gnUniformResourceIdentifier && File.Exists(LocalPath(URI));
    }

    public class TElFileCertificateRetriever : TElCustomCertificateRetriever
    {
    }
}

namespace SBX509Ext
{
    public enum TSBGeneralName
    {
        gnRFC822Name,
        gnDNSName,
        gnDirectoryName,
        gnEdiPartyName,
        gnUniformResourceIdentifier,
        gnIPAddress,
        gnRegisteredID,
        gnOtherName,
        gnUnknown,
        gnPermanentIdentifier
    }
}
