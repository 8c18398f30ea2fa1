using System;
using Microsoft.Win32;

namespace DorlaDex.Code.OS
{
    /// <summary>
    /// Reads from the registry which Office is installed and whether a program is installed.
    /// </summary>
    public class OfficeVersion
    {
        private const string OFFICE_KEY = @"SOFTWARE\Microsoft\Office\";
        private static readonly string[] VERSIONS = { "16.0", "15.0", "14.0", "12.0" };
        private static readonly string[] UNINSTALL_KEYS = {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall" };

        /// <summary>
        /// "Office 16.0 64-bit" or "Office 16.0 32-bit" from Outlook's Bitness value of the newest
        /// Office found, else "Not installed".
        /// </summary>
        public string GetOfficeVersion()
        {
            foreach (string version in VERSIONS)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OFFICE_KEY + version + @"\Outlook"))
                {
                    if (key == null) continue;
                    string bitness = key.GetValue("Bitness", string.Empty) as string;
                    return "Office " + version + (bitness == "x64" ? " 64-bit" : " 32-bit");
                }
            }
            return "Not installed";
        }

        /// <summary>
        /// True when an installed program's display name, without spaces, contains name.
        /// </summary>
        public bool IsApplictionInstalled(string name)
        {
            foreach (string uninstall in UNINSTALL_KEYS)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstall))
                {
                    if (key == null) continue;
                    foreach (string sub in key.GetSubKeyNames())
                    {
                        using (RegistryKey app = key.OpenSubKey(sub))
                        {
                            string display = app?.GetValue("DisplayName") as string;
                            if (display != null && display.Replace(" ", string.Empty).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                                return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
