/*
 * Helpers for comparing paths and for turning Windows error codes into message text.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LANDAVEL.LogService
{
    internal static class Utils
    {
        #region Methods
        /// <summary>
        /// Changes / to \ and toLower path
        /// </summary>
        public static string NormalizePath(string path)
        {
            // On Windows, C:/Cut/Sub becomes c:\cut\sub, and elsewhere the path is returned
            // unchanged. Null or empty input gives an empty string.
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            else
                return Path.DirectorySeparatorChar == '\\' ? (path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar)).ToLower() : path;
        }

        public static string FormatErrorCode(int winApiErrorCode)

        {
            IntPtr error = IntPtr.Zero;
            // FormatMessage allocates the text buffer and stores its address in error. On success
            // the text is read as an ANSI string and the buffer is released with LocalFree. A zero
            // result returns null.
            uint result = WinApi.FormatMessage(0x00001000 | 0x00000200 | 0x00000100, IntPtr.Zero, (uint)winApiErrorCode, 0, ref error, 0, IntPtr.Zero);
            if (result == 0)
            {
                Marshal.GetLastWin32Error();
                return null;
            }
            string msg = Marshal.PtrToStringAnsi(error);
            error = WinApi.LocalFree(error);
            return msg;
        }
        #endregion Methods
    }
}
