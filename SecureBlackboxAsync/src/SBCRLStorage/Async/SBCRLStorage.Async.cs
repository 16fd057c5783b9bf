using System;
using System.Threading.Tasks;

namespace SBCRLStorage.Async
{
    /// <summary>
    /// Asynchronous extensions for the custom CRL retriever.
    /// </summary>
    public static class TElCustomCRLRetriever_AsyncExtensions
    {
        /// <summary>
        /// Returns the CRL according to specified name type and location.
        /// </summary>
        /// <param name="obj">CRL retriever to use.</param>
        /// <param name="ACertificate">Certificate that is being validated.</param>
        /// <param name="CACertificate">Certificate of the issuer CA.</param>
        /// <param name="NameType">Type of CRL location name.</param>
        /// <param name="Location">Location name.</param>
        /// <returns>CRL object obtained.</returns>
        public static Task<SBCRL.TElAbstractCRL> GetCRLAsync(this TElCustomCRLRetriever obj, SBX509.TElX509Certificate ACertificate,
            SBX509.TElX509Certificate CACertificate, SBX509Ext.TSBGeneralName NameType, string Location)
        {
            // With no cancellation token, a slow GetCRL keeps its pool thread until it returns.
            // Its exceptions fault the returned task.
            return Task.Run<SBCRL.TElAbstractCRL>(() => obj.GetCRL(ACertificate, CACertificate, NameType, Location));
        }

        /// <summary>
        /// Checks whether this CRL retriever supports specified revocation location type.
        /// </summary>
        /// <param name="obj">CRL retriever to use.</param>
        /// <param name="NameType">Name type of location.</param>
        /// <param name="Location">Location name.</param>
        /// <returns>True if revocation location type is supported, false otherwise.</returns>
        public static Task<bool> SupportsAsync(this TElCustomCRLRetriever obj, SBX509Ext.TSBGeneralName NameType, string Location)
        {
            // No locking is added, so this may run at the same time as GetCRLAsync calls on the
            // same obj.
            return Task.Run<bool>(() => obj.Supports(NameType, Location));
        }
    }
}
