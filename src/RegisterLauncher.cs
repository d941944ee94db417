using System;
using Microsoft.Win32;

namespace LansaLio
{
    /// <summary>
    /// The launcher's registry entries in one hive: the association that makes .bravoza files open
    /// with launcherPath, and the network licence settings that Runner.licenseArg passes on.
    /// </summary>
    class RegisterLauncher
    {
        private const string ExtensionKey = @"Software\Classes\.bravoza";
        private const string ProgId = "LansaLio.bravoza";
        private const string ProgIdKey = @"Software\Classes\" + ProgId;
        private const string CommandKey = ProgIdKey + @"\shell\open\command";
        private const string LauncherKey = @"Software\BRAVOZA\Launcher";

        private RegistryKey hive;
        private string launcherPath;
        private bool writable;

        private RegisterLauncher(RegistryKey _hive, string _launcherPath, bool _writable)
        {
            hive = _hive;
            launcherPath = _launcherPath;
            writable = _writable;
        }

        /// <summary>
        /// All users' entries; keys are opened for writing only when writable.
        /// </summary>
        public static RegisterLauncher rootRegisterLauncher(string launcherPath, bool writable)
        {
            return new RegisterLauncher(Registry.LocalMachine, launcherPath, writable);
        }

        public static RegisterLauncher userRegisterLauncher(string launcherPath)
        {
            return new RegisterLauncher(Registry.CurrentUser, launcherPath, true);
        }

        private string openCommand()
        {
            // Example: launcherPath X gives "X" "%1". The quotes keep paths with spaces whole, and
            // isRegistered compares against this exact string.
            return "\"" + launcherPath + "\" \"%1\"";
        }

        private RegistryKey createKey(string name)
        {
            // When not writable, keys open read-only, so setValue throws both on an existing key
            // and on a missing one.
            return writable ? hive.CreateSubKey(name) : hive.OpenSubKey(name, false);
        }

        private string getValue(string keyName, string valueName, string defaultValue)
        {
            // Reads never create keys; a missing key or a value that is not a string gives
            // defaultValue.
            using (var key = hive.OpenSubKey(keyName, false))
                return key?.GetValue(valueName) as string ?? defaultValue;
        }

        private void setValue(string keyName, string valueName, string value)
        {
            using (var key = createKey(keyName))
                key.SetValue(valueName, value);
        }

        /// <summary>
        /// True when the open command of .bravoza files names this launcher.
        /// </summary>
        public bool isRegistered()
        {
            // Only the command key's default value is compared; the ProgID link under .bravoza is
            // not checked.
            return getValue(CommandKey, "", null) == openCommand();
        }

        public void register()
        {
            // The extension's default value names the ProgID, and the command under that ProgID
            // opens the file; both entries are needed.
            setValue(ExtensionKey, "", ProgId);
            setValue(CommandKey, "", openCommand());
        }

        public void unregister()
        {
            // false means a missing key is not an error, so unregistering twice does not throw.
            hive.DeleteSubKeyTree(ExtensionKey, false);
            hive.DeleteSubKeyTree(ProgIdKey, false);
        }

        public string getLicenseURL(string defaultValue)
        {
            return getValue(LauncherKey, "LicenseURL", defaultValue);
        }

        public string getLicenseTag(string defaultValue)
        {
            return getValue(LauncherKey, "LicenseTag", defaultValue);
        }

        public void setLicenseURL(string url)
        {
            setValue(LauncherKey, "LicenseURL", url);
        }

        public void setLicenseTag(string tag)
        {
            setValue(LauncherKey, "LicenseTag", tag);
        }
    }
}
