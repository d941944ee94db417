using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LansaLio.Tests
{
    public class FormTests
    {
        [Fact]
        public void ChooserListsReleasesNewestFirstAndTaggedBuildsOnlyWithDevelop()
        {
            StandIns.UseInstallations(StandIns.SampleList);
            try
            {
                var releases = new SelectVersion("", new List<string>(), StandIns.LauncherPath);
                Program.ExposeDevelop = true;
                var all = new SelectVersion("", new List<string>(), StandIns.LauncherPath);

                Assert.False(releases.HasTags());
                Assert.Equal(new[] { "4.82.3.1" }, releases.versionList.Items.Cast<ListViewItem>().Select(item => item.Text));
                Assert.True(all.HasTags());
                Assert.Equal(new[] { "4.90.0.7 develop", "4.82.3.1 " },
                    all.versionList.Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text));
            }
            finally
            {
                Program.ExposeDevelop = false;
            }
        }

        [Fact]
        public void LaunchStartsTheSelectedInstallationAndNothingWithoutASelection()
        {
            StandIns.UseInstallations(StandIns.SampleList);
            string launched = StandIns.LaunchedFile("4.82");
            var chooser = new SelectVersion("m.bravoza", new List<string> { "m.bravoza", "-x" }, StandIns.LauncherPath);
            chooser.Show();

            chooser.launchButton.PerformClick();
            Assert.False(chooser.IsDisposed);
            Assert.NotEqual("", chooser.messageLabel.Text);

            chooser.versionList.Items[0].Selected = true;
            chooser.launchButton.PerformClick();
            Assert.Equal(new[] { Path.Combine(StandIns.Sample, "4.82", "Bin"), "m.bravoza", "-x" }, StandIns.Launched(launched));
            Assert.True(chooser.IsDisposed);
        }

        [Fact]
        public void ChooserSaysWhenNoInstallationListOpens()
        {
            StandIns.UseInstallations(null);

            var chooser = new SelectVersion("", new List<string>(), StandIns.LauncherPath);

            Assert.Empty(chooser.versionList.Items);
            Assert.Contains("No list of BRAVOZA installations", chooser.messageLabel.Text);
        }

        [Fact]
        public void SettingsSwitchesRegisterAndUnregisterTheLauncher()
        {
            string command = @"Software\Classes\LansaLio.bravoza\shell\open\command";
            string launcher = StandIns.LauncherPath;

            var registered = new Settings(false, true, false, launcher);
            Assert.Equal("LansaLio.bravoza", StandIns.Hive.OpenSubKey(@"Software\Classes\.bravoza").GetValue(""));
            Assert.Equal("\"" + launcher + "\" \"%1\"", StandIns.Hive.OpenSubKey(command).GetValue(""));
            Assert.Equal(".bravoza files open with this launcher.", registered.statusLabel.Text);

            new Settings(false, false, true, launcher);
            Assert.Null(StandIns.Hive.OpenSubKey(command));

            RegisterLauncher.rootRegisterLauncher(launcher, true).register();
            new Settings(true, false, false, launcher);
            Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(command));
            Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Classes\.bravoza"));
        }
    }
}
