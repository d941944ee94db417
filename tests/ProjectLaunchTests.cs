using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Xunit;

namespace LansaLio.Tests
{
    public class ProjectLaunchTests
    {
        [Fact]
        public void OpeningAProjectStartsTheFittingInstallationWithItsArguments()
        {
            StandIns.UseInstallations(StandIns.SampleList);
            string folder = StandIns.NewFolder();
            // A path of a multiple of 8 chars is followed by other data unless it is zero-terminated.
            string project = Path.Combine(folder, new string('m', 8 - (folder.Length + 9) % 8) + ".bravoza");
            File.WriteAllText(project, "version=4.82.1.0\n");
            string launched = StandIns.LaunchedFile("4.82");

            Process.Start(StandIns.LauncherPath, "\"" + project + "\" -x");

            Assert.Equal(new[] { Path.Combine(StandIns.Sample, "4.82", "Bin"), project, "-x" }, StandIns.Launched(launched));
        }

        [Fact]
        public void MatcherTakesTheSameMinorElseTheNearestNewerElseNothing()
        {
            string folder = StandIns.NewFolder();
            string list = Path.Combine(folder, "installations.txt");
            File.WriteAllText(list, "version=4.90.0.0\npath=a\n\nversion=4.82.3.1\npath=b\n\nversion=4.80\npath=c\n\nversion=5.1\npath=d\n");
            StandIns.UseInstallations(list);
            IProjectMatcher matcher = InfoFactory.createProjectMatcher();

            Assert.Equal(Path.Combine(folder, "b"), matcher.bravozaPath(StandIns.Project("version=4.82\n")));
            Assert.Equal(Path.Combine(folder, "a"), matcher.bravozaPath(StandIns.Project("version=4.85.2.0\n")));
            Assert.Equal("", matcher.bravozaPath(StandIns.Project("version=5.2.0.0\n")));
            Assert.Equal("", matcher.bravozaPath(StandIns.Project("name=no version\n")));
            Assert.Equal("", matcher.bravozaPath(Path.Combine(folder, "missing.bravoza")));
        }

        [Fact]
        public void LicenceSavedInSettingsIsPassedToTheTool()
        {
            string launched = StandIns.LaunchedFile("4.82");
            var settings = new Settings(false, false, false, StandIns.LauncherPath);
            settings.Show();
            settings.licenseURLBox.Text = "http://localhost:5053/licence?site=1";
            settings.licenseTagBox.Text = "a b";
            settings.okButton.PerformClick();
            var cancelled = new Settings(false, false, false, StandIns.LauncherPath);
            cancelled.Show();
            cancelled.licenseURLBox.Text = "http://localhost:1/other";
            cancelled.cancelButton.PerformClick();
            try
            {
                Runner.run(Path.Combine(StandIns.Sample, "4.82"), "m.bravoza", new List<string> { "m.bravoza", "-x" });

                string[] lines = StandIns.Launched(launched);
                Assert.Equal(new[] { "--alluser-dir", "m.bravoza", "-x" }, new[] { lines[1], lines[3], lines[4] });
                Assert.Equal(new[] { "1\tnetwork\thttp://localhost:5053/licence?site=1&tag=a+b" },
                    File.ReadAllLines(Path.Combine(lines[2], "Config", "licenses.cfg")));
            }
            finally
            {
                using (var key = StandIns.Hive.OpenSubKey(@"Software\BRAVOZA\Launcher", true))
                {
                    key.DeleteValue("LicenseURL");
                    key.DeleteValue("LicenseTag");
                }
            }
        }
    }
}
