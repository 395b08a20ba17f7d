/*
 * Declares Win32 interop for reading the active console session's user token, copying that token,
 * resolving per-user shell folders and turning system error codes into text, along with the
 * structs, enums and constants those calls take. WTSGetActiveConsoleSessionId returns a session
 * id, or NoActiveConsoleSession when no session is attached. WTSQueryUserToken turns that id into
 * a token, which DuplicateTokenEx can copy and SHGetFolderPath can use to resolve a CSIDL folder
 * for that user. Token handles are released with CloseHandle, and a buffer that FormatMessage
 * allocates is released with LocalFree.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LANDAVEL.LogService
{
    static class WinApi
    {
        public struct SECURITY_ATTRIBUTES
        {
            public int Size;
            public IntPtr SecurityDescriptor;
            public bool InheritHandle;

            /// <summary>
            /// A struct constructor must assign every field before it can pass this, so Size is
            /// zeroed first and then replaced with the marshaled size of the struct, which the
            /// native side reads as the structure length.
            /// </summary>
            public SECURITY_ATTRIBUTES(bool inherit)
            {
                SecurityDescriptor = IntPtr.Zero;
                InheritHandle = inherit;
                Size = 0;

                Size = Marshal.SizeOf(this);
            }
        }

        /// <summary>
        /// Values 0 to 3 follow declaration order and are passed to DuplicateTokenEx as the native
        /// impersonation level.
        /// </summary>
        public enum SECURITY_IMPERSONATION_LEVEL
        {
            SecurityAnonymous,
            SecurityIdentification,
            SecurityImpersonation,
            SecurityDelegation
        }


        public enum TOKEN_TYPE
        {
            /// <summary>
            /// Numbering starts at 1, so TokenImpersonation is 2.
            /// </summary>
            TokenPrimary = 1,
            TokenImpersonation
        }

        public const uint NoActiveConsoleSession = 0xFFFFFFFF;

        [DllImportAttribute("kernel32.dll", EntryPoint = "WTSGetActiveConsoleSessionId",
            SetLastError = true)]
        public static extern uint WTSGetActiveConsoleSessionId();


        [DllImportAttribute("wtsapi32.dll", EntryPoint = "WTSQueryUserToken", SetLastError = true)]
        public static extern bool WTSQueryUserToken(uint session, out IntPtr userToken);

        [DllImportAttribute("advapi32.dll", EntryPoint = "DuplicateTokenEx", SetLastError = true)]
        public static extern bool DuplicateTokenEx(IntPtr existingToken,
            uint desiredAccess,
            ref SECURITY_ATTRIBUTES tokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel,
            TOKEN_TYPE tokenType,
            out IntPtr newToken);

        public enum FolderType
        {
            SHGFP_TYPE_CURRENT = 0,
            SHGFP_TYPE_DEFAULT = 1
        }

        public enum SpecialFolderType
        {
            CSIDL_APPDATA = 0x001a,
            CSIDL_LOCAL_APPDATA = 0x001c
        }


        public const uint TOKEN_QUERY = 0x0008;

        /// <summary>
        /// Returns an HRESULT that is zero on success; pszPath needs capacity for a full path of
        /// MAX_PATH characters.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath", SetLastError = true)]
        public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder,
            IntPtr hToken, UInt32 dwFlags, [Out] StringBuilder pszPath);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);

        public const uint FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
        public const uint FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
        public const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

        [DllImport("Kernel32.dll")]
        public static extern uint FormatMessage(
            uint flags,
            IntPtr source,
            uint messageId,
            uint languageId,
            ref IntPtr buffer,
            uint size,
            IntPtr arguments);

        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr hMem);
    }
}
