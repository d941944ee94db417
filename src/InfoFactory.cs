/*
 * Picks the 32-bit or 64-bit implementation of each native-backed interface from the process
 * pointer size, because a process can only load native DLLs of its own bitness.
 */
using System;

namespace LansaLio
{
    class InfoFactory
    {
        public static IProjectInfo createProjectInfo()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so any size other than 8
            // falls to the 32-bit variant.
            if (IntPtr.Size == 8) // 64 bit process
                return new ProjectInfo64();
            else // 32 bit process
                return new ProjectInfo32();
        }

        public static IInstallationInfo createInstallationInfo()
        {
	    if (IntPtr.Size == 8) // 64 bit process
                return new InstallationInfo64();
            else // 32 bit process
                return new InstallationInfo32();
        }

        public static IProjectMatcher createProjectMatcher()
        {
            if (IntPtr.Size == 8)
                return new ProjectMatcher64();
            else
                return new ProjectMatcher32();
        }

        public static ICOMRegistration createCOMRegistration()
        {
            if (IntPtr.Size == 8) // 64 bit process
                return new ComRegistration64();
            else // 32 bit process
                return new ComRegistration32();
        }
    }
}
