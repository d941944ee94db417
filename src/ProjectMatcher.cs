using System;
using System.Collections.Generic;

namespace LansaLio
{
    /// <summary>
    /// Finds the installation that fits a project through the native wrappers of one bitness; the
    /// choice itself is Runner's.
    /// </summary>
    class ProjectMatcher : IProjectMatcher
    {
        private IProjectInfo projectInfo;
        private IInstallationInfo installationInfo;

        protected ProjectMatcher(IProjectInfo _projectInfo, IInstallationInfo _installationInfo)
        {
            projectInfo = _projectInfo;
            installationInfo = _installationInfo;
        }

        /// <summary>
        /// "" when the project can't be opened, has no version, or no installation fits.
        /// </summary>
        public String bravozaPath(String projectPath)
        {
            if (!projectInfo.open(projectPath))
                return "";
            String version = projectInfo.getProperty("version");
            projectInfo.close();
            if (version == null)
                return "";
            var installations = InstalledBinary.listInstallations(installationInfo);
            var runner = new Runner(new BravozaBinary(version), installations, projectPath, new List<string>());
            try
            {
                return runner.determineImageToRun().Path;
            }
            catch (Exception) // no installation fits
            {
                return "";
            }
        }
    }

    class ProjectMatcher32 : ProjectMatcher
    {
        public ProjectMatcher32() : base(new ProjectInfo32(), new InstallationInfo32()) { }
    }

    class ProjectMatcher64 : ProjectMatcher
    {
        public ProjectMatcher64() : base(new ProjectInfo64(), new InstallationInfo64()) { }
    }
}
