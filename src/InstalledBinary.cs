using System;
using System.Collections.Generic;

namespace LansaLio
{
    /// <summary>
    /// One BRAVOZA installation: its version, its install folder (which holds Bin\Bravoza.exe) and
    /// its tag, which is empty for a release.
    /// </summary>
    class InstalledBinary
    {
        public BravozaBinary BravozaBinary { get; }
        public string Path { get; }
        public string Tag { get; }

        public InstalledBinary(IPropertyMap properties)
        {
            BravozaBinary = new BravozaBinary(properties.getProperty("version"));
            Path = properties.getProperty("path");
            Tag = properties.getProperty("tag") ?? "";
        }

        /// <summary>
        /// The installations that info lists; tagged builds (develop, experimental, ...) only when
        /// Program.ExposeDevelop is set.
        /// </summary>
        public static List<InstalledBinary> listInstallations(IInstallationInfo info)
        {
            if (!info.open())
                throw new Exception("No list of BRAVOZA installations could be opened.");
            var installations = new List<InstalledBinary>();
            for (int i = 0; i < info.getNumberOfInstallations(); i++)
            {
                var installation = new InstalledBinary(info.getPropertyMap(i));
                if (installation.Tag.Length == 0 || Program.ExposeDevelop)
                    installations.Add(installation);
            }
            info.close();
            return installations;
        }
    }
}
