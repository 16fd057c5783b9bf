/*
 * Declares an interface with no members in the BlackBox namespace.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared.BlackBox
{
    public interface ISbbLicenseInitiator
    {
    }
}
