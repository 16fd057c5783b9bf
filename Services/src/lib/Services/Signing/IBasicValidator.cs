/*
 * Contract for a yes-or-no validity check on a file name.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface IBasicValidator
    {
        bool IsValid(string fileName);
    }
}
