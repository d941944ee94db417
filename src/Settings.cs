using System;
using System.Windows.Forms;

namespace LansaLio
{
    /// <summary>
    /// Registers the launcher as the opener of .bravoza files and keeps the network licence
    /// settings, in the scope that Runner.licenseArg reads; the switch it was started with is
    /// carried out as it opens.
    /// </summary>
    partial class Settings : Form
    {
        private RegisterLauncher register;

        public Settings(bool unregisterGlobal, bool forceRegister, bool unregister, string launcherPath)
        {
            InitializeComponent();
            register = Runner.registerLauncher(launcherPath);
            if (unregisterGlobal)
                RegisterLauncher.rootRegisterLauncher(launcherPath, true).unregister();
            if (forceRegister)
                register.register();
            if (unregister)
                register.unregister();
            licenseURLBox.Text = register.getLicenseURL("");
            licenseTagBox.Text = register.getLicenseTag("");
            showRegistration();
        }

        private void showRegistration()
        {
            statusLabel.Text = register.isRegistered()
                ? ".bravoza files open with this launcher."
                : ".bravoza files do not open with this launcher.";
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            register.register();
            showRegistration();
        }

        private void unregisterButton_Click(object sender, EventArgs e)
        {
            register.unregister();
            showRegistration();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            register.setLicenseURL(licenseURLBox.Text);
            register.setLicenseTag(licenseTagBox.Text);
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
