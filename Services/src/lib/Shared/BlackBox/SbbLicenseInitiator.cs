/*
 * An empty class implementing the empty ISbbLicenseInitiator interface.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared.BlackBox
{
    public class SbbLicenseInitiator : ISbbLicenseInitiator
    {
    }
}
