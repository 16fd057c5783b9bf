/*
 * Prepare turns request data into state data, and Sign then takes that state and returns bytes.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.AsyncSigning
{
    public interface IRemoteSigningService
    {
        ISigningRequestStateData Prepare(ISbrRemoteSigningRequestData sbrRemoteSigningRequestData);

        byte[] Sign(ISigningRequestStateData signingRequestStateData);
    }
}
