// Stand-in for EldoS SecureBlackbox (SBCRLStorage: CRL storages and retrievers), which no package registry
// serves. Plain: a retriever reads the CRL from a file location (a path or a file: URI).
using System.IO;
using SBCertRetriever;
using SBCRL;
using SBX509;
using SBX509Ext;

namespace SBCRLStorage
{
    public class TElCustomCRLStorage
    {
    }

    public class TElCustomCRLRetriever
    {
        public TElAbstractCRL GetCRL(TElX509Certificate ACertificate, TElX509Certificate CACertificate, TSBGeneralName NameType, string Location)
        {
            if (!Supports(NameType, Location))
            {
                return null;
            }

            var data = File.ReadAllBytes(TElCustomCertificateRetriever.LocalPath(Location));
            var crl = new TElCertificateRevocationList();
            crl.LoadFromBuffer(data, 0, data.Length);
            return crl;
        }

        public bool Supports(TSBGeneralName NameType, string Location) => NameType == TSBGeneralName.gnUniformResourceIdentifier && File.Exists(TElCustomCertificateRetriever.LocalPath(Location));
    }
}
