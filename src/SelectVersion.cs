using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LansaLio
{
    /// <summary>
    /// Lets the user pick the installed BRAVOZA version, newest first, that the project is
    /// launched with.
    /// </summary>
    partial class SelectVersion : Form
    {
        private string prjName;
        private List<string> prjArgs;
        /// <summary>
        /// Starts empty so the form still opens, with an empty list, when listing fails.
        /// </summary>
        private List<InstalledBinary> installations = new List<InstalledBinary>();

        public SelectVersion(string prjName, List<string> prjArgs, string launcherPath)
        {
            InitializeComponent();
            this.prjName = prjName;
            this.prjArgs = prjArgs;
            projectLabel.Text = prjName.Length > 0 ? "Project: " + prjName : "No project";
            try
            {
                installations = InstalledBinary.listInstallations(InfoFactory.createInstallationInfo());
            }
            catch (Exception e)
            {
                messageLabel.Text = e.Message;
            }
            // Uses the full order of Runner.MyOrderingClass, because BravozaBinary.CompareTo
            // ignores Release and Revision; the Reverse then puts the newest first.
            installations.Sort(new Runner.MyOrderingClass());
            installations.Reverse();
            foreach (InstalledBinary installation in installations)
            {
                // Rows are added in list order, so a row index is also an index into
                // installations, which launchButton_Click relies on.
                versionList.Items.Add(new ListViewItem(new[] { installation.BravozaBinary.ToString(), installation.Tag, installation.Path }));
            }
        }

        /// <summary>
        /// True when a listed installation is a tagged build (develop, experimental, ...).
        /// </summary>
        public bool HasTags()
        {
            return installations.Any(installation => installation.Tag.Length > 0);
        }

        private void launchButton_Click(object sender, EventArgs e)
        {
            if (versionList.SelectedIndices.Count == 0)
            {
                messageLabel.Text = "Select a BRAVOZA version to launch.";
                return;
            }
            Runner.run(installations[versionList.SelectedIndices[0]], prjName, prjArgs);
            Close();
        }
    }
}
