using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Net;

namespace LansaLio
{
    /// <summary>
    /// Picks the installed version that best fits the project's version, then starts it.
    /// </summary>
    class Runner
    {
        private BravozaBinary projVersion;
        private InstalledBinary[] binaries;
        private string projectFile;
        private List<string> projectArgs;

        public Runner(BravozaBinary _projVersion, List<InstalledBinary> _binaries, string _projectFile, List<string> args)
        {
            projVersion = _projVersion;
            binaries = _binaries.ToArray();
            projectFile = _projectFile;
            projectArgs = args;
            
            // sort ascending by major, minor, release, revision
            Array.Sort(binaries, new MyOrderingClass());
            // reverse order: so biggest first!
            Array.Reverse(binaries);
        }
        /// <summary>
        /// The scan runs newest first: the same minor version wins, else the last higher version
        /// found, which is the nearest.
        /// </summary>
        internal InstalledBinary determineImageToRun()
        {
            int candidate = -1;
            int sameMinorAvailable = -1;

            // determine candidate nearest matching the bravoza version the project
            // is created with
            for (int i = 0; i < binaries.Length; i++)
            {
                int compared = binaries[i].BravozaBinary.CompareTo(projVersion);
                if (compared > 0)
                {
                    candidate = i; // Installation version is higher than project version
                }
                else if (compared == 0) // exactly the same version!
                {
                    sameMinorAvailable = i;
                    break;
                }
            }
            int toSelect = -1;
            if (sameMinorAvailable == -1)
                toSelect = candidate;
            else
                toSelect = sameMinorAvailable;
            if (toSelect == -1)
                throw new Exception("No appropriate BRAVOZA image could be found");
            return binaries[toSelect];
        }

        public void run()
        {
            run(determineImageToRun(), projectFile, projectArgs);
        }

        /// <summary>
        /// Writes a one-line network license config and returns the switch that points the tool at
        /// its folder, or "" when no license URL is set.
        /// </summary>
        internal static string licenseArg()
        {
            string launcherFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
            var register = registerLauncher(launcherFile);
            var licenseURL = register.getLicenseURL("");
            var licenseTag = register.getLicenseTag("");
            if (licenseURL.Length != 0)
            {
                string directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/BRAVOZA/LauncherLicense"; // launcher license dir
                if (Directory.Exists(directory))
                {
                    // remove to be known files written by this system
                    var foundFiles = Directory.EnumerateFiles(directory, "licenses.cfg", SearchOption.AllDirectories);
                    foreach(string currentFile in foundFiles)
                    {
                        File.Delete(currentFile);
                    }
                }
                string launcherLicDir = directory + "/Config"; // config directory below the launcher license directory
                string launcherLicFile = launcherLicDir + "/licenses.cfg"; // directly after config: "licenses.cfg"

                if (!File.Exists(launcherLicFile)) // create if not exist and also append directories
                {
                    Directory.CreateDirectory(launcherLicDir);
                }
                else // else delete
                {
                    File.Delete(launcherLicFile);
                }
                // write the file
                StreamWriter sw = new StreamWriter(launcherLicFile);
                // Example: a tag "a b" appends "&tag=a+b", since UrlEncode turns spaces into plus
                // signs.
                if (licenseTag.Length != 0)
                {
                    licenseURL = licenseURL + "&tag=" + WebUtility.UrlEncode(licenseTag); // encoding the url
                }
                // The tab-separated line holds a priority, the type and the URL.
                sw.WriteLine("1\tnetwork\t" + licenseURL);
                sw.Close();
                return "--alluser-dir \"" + directory + "\"";
            }
            return "";
        }

        /// <summary>
        /// The registration that licenseArg reads and the Settings dialog writes.
        /// </summary>
        internal static RegisterLauncher registerLauncher(string launcherFile)
        {
            var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            var hasRootPrivileges = principal.IsInRole(WindowsBuiltInRole.Administrator);
            // Administrators read the machine-wide registration and other users read their own, so
            // the URL can differ per user.
            return hasRootPrivileges ? RegisterLauncher.rootRegisterLauncher(launcherFile, true) : RegisterLauncher.userRegisterLauncher(launcherFile);
        }

        /// <summary>
        /// Compares by Major, then Minor, then Release, then Revision; subtracting the parts
        /// assumes they are far from int overflow.
        /// </summary>
        public class MyOrderingClass : IComparer<InstalledBinary>
        {
            public int Compare(InstalledBinary x, InstalledBinary y)
            {
                if (x.BravozaBinary.Major == y.BravozaBinary.Major)
                {
                    if (x.BravozaBinary.Minor == y.BravozaBinary.Minor)
                    {
                        if (x.BravozaBinary.Release == y.BravozaBinary.Release)
                        {
                            return x.BravozaBinary.Revision - y.BravozaBinary.Revision;
                        }
                        else
                            return x.BravozaBinary.Release - y.BravozaBinary.Release;
                    }
                    else
                        return x.BravozaBinary.Minor - y.BravozaBinary.Minor;
                }
                else
                    return x.BravozaBinary.Major - y.BravozaBinary.Major;
            }
        }

        /// <summary>
        /// Builds &lt;bravozaPath&gt;\Bin\Bravoza.exe; projectName is not used here and only
        /// reaches the tool through projectArgs.
        /// </summary>
        public static void run(string bravozaPath, string projectName, List<string> projectArgs)
        {
            string exepath = bravozaPath + "\\Bin\\";
            exepath += "Bravoza.exe";

            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = exepath;
            // The license switch comes first, ahead of all project arguments.
            processStartInfo.Arguments = licenseArg();

            foreach (string currentArgument in projectArgs) // loop through args for quoting
            {
                // Arguments starting with "-" are passed as they are; all others are quoted so
                // paths with spaces survive.
                if (currentArgument.StartsWith("-")) // is an argument: dont quote
                    processStartInfo.Arguments += " " + currentArgument;
                else // is a file name: quote
                    processStartInfo.Arguments += " \"" + currentArgument + "\"";
            }
            Process.Start(processStartInfo); // start the process from hand
        }

        public static void run(InstalledBinary bin, string projectName, List<string> projectArgs)
        {
            run(bin.Path, projectName, projectArgs);
        }
    }
}
