/*
 * Key-based settings store that returns values as strings and accepts any object when writing.
 */
namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public interface ISettingsReader
    {
        string GetSetting(string key);
        void SetSetting(string key, object value);
    }
}
