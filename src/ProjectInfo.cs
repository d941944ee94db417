/*
 * Wraps the native library's project-info functions, with 32-bit and 64-bit classes that load the
 * matching DLL copy. Each object opens one project file into a native handle, answers key lookups
 * directly through that handle, and releases it on close, so lookups belong between open and
 * close.
 */
using System;
using System.Runtime.InteropServices;

namespace LansaLio
{
    /// <summary>
    /// Declarations for both DLLs sit side by side; only the ones matching the process bitness may
    /// be called.
    /// </summary>
    class ProjectInfoNative
    {
        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint = "openProjectInfo", CharSet = CharSet.Unicode)]
        public static extern Int64 openProjectInfo32(char[] arg);

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint = "openProjectInfo", CharSet = CharSet.Unicode)]
        public static extern Int64 openProjectInfo64(char[] arg);

        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint = "closeProjectInfo", CharSet = CharSet.Unicode)]
        public static extern void closeProjectInfo32(Int64 handle);

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint = "closeProjectInfo", CharSet = CharSet.Unicode)]
        public static extern void closeProjectInfo64(Int64 handle);

        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint = "getProjectInfoProperty", CharSet = CharSet.Unicode)]
        public static extern IntPtr getProjectInfoProperty32(Int64 handle, char[] arg);

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint = "getProjectInfoProperty", CharSet = CharSet.Unicode)]
        public static extern IntPtr getProjectInfoProperty64(Int64 handle, char[] arg);
    }


    /// <summary>
    /// The object is its own property map, so getProperty reads from whatever project open last
    /// loaded.
    /// </summary>
    class ProjectInfo32 : IProjectInfo, IPropertyMap
    {
        private Int64 m_HandleInfo;

        public ProjectInfo32()
        {
            // Throws FileNotFoundException when the x86 DLL is absent beside the assembly, so
            // construction fails.
            NativeLib.LoadLibDirect("x86\\aimmsenum-vc120_Win32_Release.dll");
            m_HandleInfo = 0;
        }

        /// <summary>
        /// The path is passed as zero-terminated UTF-16 chars; a zero handle means the file could
        /// not be opened.
        /// </summary>
        public bool open(string projectName)
        {
            // A path "a.bravoza" becomes 10 chars, the last one '\0'.
            m_HandleInfo = ProjectInfoNative.openProjectInfo32((projectName + "\0").ToCharArray());
            return (m_HandleInfo != 0);
        }

        public void close()
        {
            // Only a nonzero handle is released and then zeroed, so a second close does nothing.
            if (m_HandleInfo != 0)
            {
                ProjectInfoNative.closeProjectInfo32(m_HandleInfo);
                m_HandleInfo = 0;
            }
        }


        public String getProperty(String key)
        {
            // Passes the handle set by open; the returned pointer is converted at once into a
            // managed string.
            IntPtr p = ProjectInfoNative.getProjectInfoProperty32(m_HandleInfo, (key + "\0").ToCharArray());
            // IntPtr to string (after this no deref of p!)
            return Marshal.PtrToStringUni(p);
        }
    }

    /// <summary>
    /// Mirrors ProjectInfo32 against the x64 DLL.
    /// </summary>
    class ProjectInfo64 : IProjectInfo, IPropertyMap
    {
        private Int64 m_HandleInfo;

        public ProjectInfo64()
        {
            // A 64-bit process needs the x64 copy from its own subfolder.
            NativeLib.LoadLibDirect("x64\\aimmsenum-vc120_x64_Release.dll");
            m_HandleInfo = 0;
        }

        public bool open(string projectName)
        {
            m_HandleInfo = ProjectInfoNative.openProjectInfo64((projectName + "\0").ToCharArray());
            return (m_HandleInfo != 0);
        }

        public void close()
        {
            if (m_HandleInfo != 0)
            {
                ProjectInfoNative.closeProjectInfo64(m_HandleInfo);
                m_HandleInfo = 0;
            }
        }


        public String getProperty(String key)
        {
            IntPtr p = ProjectInfoNative.getProjectInfoProperty64(m_HandleInfo, (key + "\0").ToCharArray());
            // IntPtr to string (after this no deref of p!)
            return Marshal.PtrToStringUni(p);
        }
    }
}
