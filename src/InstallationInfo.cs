/*
 * Wraps a native enumeration library that lists installations, with one class per process bitness
 * loading the matching DLL copy. Each wrapper's constructor loads its DLL from a folder beside the
 * assembly, open obtains a native handle, the count and the per-index property maps read through
 * that handle, and close releases it. Property maps keep their own copy of the handle, so they are
 * only usable between open and close.
 */
using System;
using System.Runtime.InteropServices;


namespace LansaLio
{
    /// <summary>
    /// Each native function is declared twice with the same entry point, once per DLL file, and
    /// callers must pick the suffix matching the process bitness.
    /// </summary>
    class InstallationInfoNative
    {
        /// <summary>
        /// The bare file name can resolve to the copy LoadLibDirect already loaded by full path,
        /// since Windows reuses a loaded module of the same name.
        /// </summary>
        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint="openInstallationInfo", CharSet=CharSet.Unicode)]
        public static extern Int64 openInstallationInfo32 ();

        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint="closeInstallationInfo", CharSet=CharSet.Unicode)]
        public static extern void closeInstallationInfo32 (Int64 handle);

        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint="getNumberOfInstallations", CharSet=CharSet.Unicode)]
        public static extern Int32 getNumberOfInstallations32 (Int64 handle);

        /// <summary>
        /// Returns a pointer to a zero-terminated UTF-16 string, which the caller turns into a
        /// managed string with PtrToStringUni.
        /// </summary>
        [DllImport("aimmsenum-vc120_Win32_Release.dll", EntryPoint="getInstallationProperty", CharSet=CharSet.Unicode)]
        public static extern IntPtr getInstallationProperty32 (Int64 handle, Int32 index, char[] arg);

        /////////////////////////////////////////////////////////////
        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint="openInstallationInfo", CharSet=CharSet.Unicode)]
        public static extern Int64 openInstallationInfo64 ();

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint="closeInstallationInfo", CharSet=CharSet.Unicode)]
        public static extern void closeInstallationInfo64 (Int64 handle);

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint="getNumberOfInstallations", CharSet=CharSet.Unicode)]
        public static extern Int32 getNumberOfInstallations64 (Int64 handle);

        [DllImport("aimmsenum-vc120_x64_Release.dll", EntryPoint="getInstallationProperty", CharSet=CharSet.Unicode)]
        public static extern IntPtr getInstallationProperty64 (Int64 handle, Int32 index, char[] arg);
   
        /////////////////////////////////////////////////////////////
    }

    class InstallationInfo32 : IInstallationInfo
    {
        /// <summary>
        /// Zero means no open session; open sets it and close resets it.
        /// </summary>
        private Int64 m_HandleInfo;

        public InstallationInfo32()
        {
            // Throws FileNotFoundException if the DLL is missing beside the assembly, so
            // construction fails before any native call is attempted.
            NativeLib.LoadLibDirect("x86\\aimmsenum-vc120_Win32_Release.dll");            
            m_HandleInfo = 0;
        }

        public bool open()
        {
            m_HandleInfo = InstallationInfoNative.openInstallationInfo32();
            // The native side signals failure with a zero handle.
            return (m_HandleInfo != 0);
        }

        public void close()
        {
            // The guard makes repeated close calls harmless: only the first one releases the
            // handle.
            if (m_HandleInfo != 0)
            {
                InstallationInfoNative.closeInstallationInfo32(m_HandleInfo);
                m_HandleInfo = 0;
            }
        }

        public int getNumberOfInstallations()
        {
            return InstallationInfoNative.getNumberOfInstallations32(m_HandleInfo);
        }

        public IPropertyMap getPropertyMap(int index)
        {
            // The map copies the current handle value, so it must be used between open and close;
            // a later open does not update maps already handed out.
            return new PropertyMap(index, m_HandleInfo);
        }
        private class PropertyMap : IPropertyMap
        {
            private int m_Index;
            private Int64 m_HandleInfo;

            public PropertyMap(int index, Int64 handleInfo)
            {
                m_Index = index;
                m_HandleInfo = handleInfo;
            }

            public String getProperty(String key)
            {
                // The key is passed as a zero-terminated char array, which CharSet.Unicode marshals as
                // UTF-16.
                IntPtr p = InstallationInfoNative.getInstallationProperty32(m_HandleInfo,  m_Index, (key + "\0").ToCharArray());
                // IntPtr to string (after this no deref of p!)
                return Marshal.PtrToStringUni(p);
            }
        }
    };

    /// <summary>
    /// Same session logic as InstallationInfo32, bound to the x64 DLL entry points.
    /// </summary>
    class InstallationInfo64 : IInstallationInfo
    {
        private Int64 m_HandleInfo;

        public InstallationInfo64()
        {
            // Loaded from the x64 subfolder; a 64-bit process cannot load the x86 copy.
            NativeLib.LoadLibDirect("x64\\aimmsenum-vc120_x64_Release.dll");
            m_HandleInfo = 0;
        }

        public bool open()
        {
            m_HandleInfo = InstallationInfoNative.openInstallationInfo64();
            return (m_HandleInfo != 0);
        }

        public void close()
        {
            if (m_HandleInfo != 0)
            {
                InstallationInfoNative.closeInstallationInfo64(m_HandleInfo);
                m_HandleInfo = 0;
            }
        }

        public int getNumberOfInstallations()
        {
            return InstallationInfoNative.getNumberOfInstallations64(m_HandleInfo);
        }

        public IPropertyMap getPropertyMap(int index)
        {
            return new PropertyMap(index, m_HandleInfo);
        }
        private class PropertyMap : IPropertyMap
        {
            private int m_Index;
            private Int64 m_HandleInfo;

            public PropertyMap(int index, Int64 handleInfo)
            {
                m_Index = index;
                m_HandleInfo = handleInfo;
            }

            public String getProperty(String key)
            {
                // A key such as "k" becomes the chars 'k','\0', so the native side receives a
                // terminated UTF-16 string.
                IntPtr p = InstallationInfoNative.getInstallationProperty64(m_HandleInfo, m_Index, (key + "\0").ToCharArray());
                // IntPtr to string (after this no deref of p!)
                return Marshal.PtrToStringUni(p);
            }
        }
    };

}
