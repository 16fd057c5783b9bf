/*
 * Declares an empty class for signing response data, with no members.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.AsyncSigning
{
    public class SigningResponseData
    {
    }
}
