using System;
using System.Runtime.InteropServices;

namespace LansaLio
{
    /// <summary>
    /// Windows' own COM registration: a server DLL registers itself through its DllRegisterServer
    /// and DllUnregisterServer exports, and a type library through oleaut32's LoadTypeLibEx.
    /// </summary>
    class ComRegistration : ICOMRegistration
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Export names are single-byte strings, so the name goes as ANSI; ExactSpelling stops the
        /// runtime from probing for A- or W-suffixed variants.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32")]
        static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("oleaut32", CharSet = CharSet.Unicode)]
        static extern int LoadTypeLibEx(string szFile, int regKind, [MarshalAs(UnmanagedType.Interface)] out object typeLib);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int DllServerEntry();

        const int S_OK = 0;
        /// <summary>
        /// With REGKIND_REGISTER, LoadTypeLibEx also writes the type library's registry entries.
        /// </summary>
        const int REGKIND_REGISTER = 1;

        public bool registerDll(string dllPath)
        {
            return callServerEntry(dllPath, "DllRegisterServer");
        }

        public bool unRegisterDll(string dllPath)
        {
            return callServerEntry(dllPath, "DllUnregisterServer");
        }

        public bool registerTypeLib(string typeLibPath)
        {
            object typeLib;
            return LoadTypeLibEx(typeLibPath, REGKIND_REGISTER, out typeLib) == S_OK;
        }

        private static bool callServerEntry(string dllPath, string entryName)
        {
            IntPtr module = LoadLibrary(dllPath);
            if (module == IntPtr.Zero)
                return false;
            try
            {
                IntPtr entry = GetProcAddress(module, entryName);
                if (entry == IntPtr.Zero)
                    return false;
                // The exports take no arguments and return an HRESULT, which this delegate's
                // signature must match.
                var call = (DllServerEntry)Marshal.GetDelegateForFunctionPointer(entry, typeof(DllServerEntry));
                return call() == S_OK;
            }
            finally
            {
                // Runs whether the export is missing, fails or throws; the delegate is never used
                // after the module is freed.
                FreeLibrary(module);
            }
        }
    }

    class ComRegistration32 : ComRegistration { }

    class ComRegistration64 : ComRegistration { }
}
