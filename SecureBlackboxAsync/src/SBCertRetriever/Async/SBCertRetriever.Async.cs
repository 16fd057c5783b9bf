using System.Threading.Tasks;
using SBX509;
using SBX509Ext;
using SBTypes;

namespace SBCertRetriever.Async {

/// <summary>
/// Used for retrieving certificates from custom locations.
/// </summary>
public static class TElCustomCertificateRetriever_AsyncExtensions
{
    /// <summary>
    /// Attempts to retrieve a certificate from remote location.
    /// </summary>
    /// <param name="Certificate">The certificate to obtain the missing data for.</param>
    /// <param name="NameType">The name type to use.</param>
    /// <param name="URL">The URL or address of published certificates.</param>
    /// <returns>
    ///   The missing certificate if retrieval is successful; Nil, otherwise.
    /// </returns>
    public static Task<TElX509Certificate> RetrieveCertificateAsync(this TElCustomCertificateRetriever obj, TElX509Certificate Certificate, TSBGeneralName NameType, string URL)
    {
        // The result may be null when retrieval fails, so check it after awaiting. No cancellation
        // reaches the blocking call once it starts.
        return Task.Run(() => obj.RetrieveCertificate(Certificate, NameType, URL));
    }

    /// <summary>
    /// Must return True if component is able to query the location specified by URI.
    /// </summary>
    public static Task<bool> SupportsLocationAsync(this TElCustomCertificateRetriever obj, TSBGeneralName NameType, string URI)
    {
        return Task.Run(() => obj.SupportsLocation(NameType, URI));
    }
}

/// <summary>
/// This class is used to retrieve certificates by Alt Name from a local or network file.
/// </summary>
public static class TElFileCertificateRetriever_AsyncExtensions
{
    /// <summary>
    /// Attempts to retrieve a certificate from remote location.
    /// </summary>
    /// <param name="Certificate">The certificate to obtain the missing data for.</param>
    /// <param name="NameType">The name type to use.</param>
    /// <param name="URL">The URL or address of published certificates.</param>
    /// <returns>
    ///   The missing certificate if retrieval is successful; Nil, otherwise.
    /// </returns>
    public static Task<TElX509Certificate> RetrieveCertificateAsync(this TElFileCertificateRetriever obj, TElX509Certificate Certificate, TSBGeneralName NameType, string URL)
    {
        // The upcast binds the call to the member as declared on TElCustomCertificateRetriever. A
        // virtual override still runs, but a member that only hides it with new would not.
        return Task.Run(() => ((TElCustomCertificateRetriever)obj).RetrieveCertificate(Certificate, NameType, URL));
    }

    /// <summary>
    /// Must return True if component is able to query the location specified by URI.
    /// </summary>
    public static Task<bool> SupportsLocationAsync(this TElFileCertificateRetriever obj, TSBGeneralName NameType, string URI)
    {
        // This uses the same upcast as RetrieveCertificateAsync, so the call reaches the same
        // SupportsLocation a caller holding a TElCustomCertificateRetriever would get.
        return Task.Run(() => ((TElCustomCertificateRetriever)obj).SupportsLocation(NameType, URI));
    }
}

}
