/*
 * Reads and writes appSettings entries in the running program's own configuration file, opening it
 * afresh on each call. A read of a missing key returns null. A write saves only modified sections,
 * then refreshes the cached appSettings section so later ConfigurationManager reads see the value.
 */
using System;
using System.Configuration;

namespace ZalmeVel.Dss.Desktop.Sbr.Services.Signing
{
    public class SettingsReader : ISettingsReader
    {
        public string GetSetting(string key)
        {
            return OpenConfiguration().AppSettings.Settings[key]?.Value;
        }

        public void SetSetting(string key, object value)
        {
            var configuration = OpenConfiguration();
            // Removing first makes Add replace the value rather than join it to an existing one.
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, value?.ToString());
            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static Configuration OpenConfiguration()
        {
            // The program's own config file
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }
    }
}
