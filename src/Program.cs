/*
 * Entry point that parses command-line switches and a project path, then either shows a version
 * selection window, launches the installation matched to the project, or shows a settings window
 * followed by the selection window. Switches are matched exactly and case-sensitively; every other
 * argument is forwarded to the launched tool as a project argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LansaLio
{
    static class Program
    {
        /// <summary>
        /// Set by /develop and by /experimental alike.
        /// </summary>
        private static bool exposeDevelop;
        public static bool ExposeDevelop { get => exposeDevelop; set => exposeDevelop = value; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool unregisterGlobal = false;
            bool showSelectLaunchWindows = false;
            bool registerOnly = false;
            bool unregisterOnly = false;

            string projectFilePath = "";
            List<string> projectArgs = new List<string>();
            // With two project files the last one becomes projectFilePath, though both are still
            // forwarded in projectArgs.
            foreach (string arg in args)
            {
                if (arg == "/select")
                {
                    showSelectLaunchWindows = true;
                }
                else if (arg == "/develop")
                {
                    ExposeDevelop = true;
                }
                else if (arg == "/experimental")
                {
                    ExposeDevelop = true;
                }
                else if (arg == "/UnregisterGlobal")
                {
                    unregisterGlobal = true;
                }
                else if (arg == "/register")
                {
                    registerOnly = true;
                }
                else if (arg == "/unregister")
                {
                    unregisterOnly = true;
                }
                else if (arg.Contains(".bravoza"))
                {
                    projectFilePath = arg;
                    projectArgs.Add(arg);
                }
                else
                {
                    projectArgs.Add(arg);
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Precedence: /select wins over a project path, and the register switches only reach
            // the settings window when neither is given.
            if (showSelectLaunchWindows)
            {
                SelectAIMMStoLaunch(projectFilePath, projectArgs);
            }
            else if (projectFilePath.Length > 0)
            {
                LaunchMatchingBRAVOZA(projectFilePath, projectArgs); //try opening
            }
            else
            {
                ShowSettingsDialog(unregisterGlobal, registerOnly, unregisterOnly);
                SelectAIMMStoLaunch(projectFilePath, projectArgs);
            }
        }

        private static void SelectAIMMStoLaunch(string prjName, List<string> prjArgs)
        {
            string launcherPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            Application.Run(new SelectVersion(prjName, prjArgs, launcherPath));
        }

        static void LaunchMatchingBRAVOZA(string prjName, List<string> prjArgs)
        {
            try
            {
                // An empty result means no installation matched; exceptions from creating the
                // native-backed matcher land in the catch below.
                string imagePath = InfoFactory.createProjectMatcher().bravozaPath(prjName);
                if (imagePath.Length > 0)
                {
                    string launcherPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    var selectWindow = new SelectVersion(prjName, prjArgs, launcherPath);
                    // With tags found the user chooses in the window; otherwise the matched path
                    // is launched directly without any window.
                    if (selectWindow.HasTags())
                    {
                        Application.Run(selectWindow); // if a tag has been found, show a window
                    }
                    else
                    {
                        Runner.run(imagePath, prjName, prjArgs);
                    }
                }
                else
                {
                    // Answering Yes falls back to the manual selection window with the same
                    // arguments.
                    if (MessageBox.Show("Unable to find a matching BRAVOZA version for this project.\nDo you want to select an BRAVOZA version yourself?", "Launch BRAVOZA", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SelectAIMMStoLaunch(prjName, prjArgs);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are shown in a message box instead of ending the process with an
                // unhandled exception.
                MessageBox.Show(e.Message, "LansaLio", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void ShowSettingsDialog(bool unregisterGlobal, bool forceRegister, bool unregister)
        {
            string launcherPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Application.Run blocks until the settings window closes, after which Main opens the
            // selection window.
            Application.Run(new Settings(unregisterGlobal, forceRegister, unregister, launcherPath));
        }
    }
}
