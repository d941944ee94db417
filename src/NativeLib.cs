/*
 * Resolves paths relative to the running assembly's folder and preloads native DLLs from there, so
 * later P/Invoke calls by bare file name can find them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LansaLio
{
    class NativeLib
    {

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr LoadLibraryEx(
          string lpFileName,
          IntPtr hFile,
          int dwFlags);

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI; UriBuilder.Path yields its escaped path, so unescaping
                // turns for example %20 back into a space before the folder is taken.
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        public static string RelativeToAbsolutePath(string relativePath)
        {
            return AssemblyDirectory + @"\" + relativePath;
        }

        public static void LoadLibDirect(String dllPath)
        {
            var libPath = RelativeToAbsolutePath(dllPath);
            if (!File.Exists(libPath))
            {
                throw new FileNotFoundException("while loading dll", libPath);
            }

            const int LOAD_LIBRARY_SEARCH_DEFAULT_DIRS = 0x00001000;
            // Searching the DLL's own folder plus the default directories lets dependencies placed
            // beside the DLL resolve as well.
            const int LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR = 0x00000100;

            LoadLibraryEx(libPath, IntPtr.Zero, LOAD_LIBRARY_SEARCH_DEFAULT_DIRS | LOAD_LIBRARY_SEARCH_DLL_LOAD_DIR);
        }
    }
}
