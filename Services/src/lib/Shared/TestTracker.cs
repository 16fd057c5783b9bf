/*
 * Holds one process-wide flag, settable from anywhere, marking test mode.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Shared
{
    public static class TestTracker
    {
        public static bool IsTestMode { get; set; }
    }
}
