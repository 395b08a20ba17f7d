/*
 * Reads, writes and deletes registry values and keys, and copies keys to and from regedit text
 * files. ExportKey builds the whole text in memory, with Export recursing depth-first through
 * sub-keys, then writes it as UTF-16. ImportRegFile walks the file line by line, keeping the key
 * opened by the last [section] header. It writes each matching value line into that key and closes
 * it before the next header or at the end. Quote and Unquote are the escaping pair used on both
 * sides.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace TalneVan.Helpers
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Only these roots are recognised on import; a header whose path starts with none of their
        /// names makes First throw.
        /// </summary>
        private static readonly RegistryKey[] roots = { Registry.CurrentUser, Registry.LocalMachine, Registry.ClassesRoot, Registry.Users };

        /// <summary>The value, null when the key or the value is missing.</summary>
        public static object ReadKey(RegistryKey root, string path, string name)
        {
            // OpenSubKey returns null for a missing key, which becomes a null result here.
            using (RegistryKey key = root.OpenSubKey(path))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        /// <summary>Writes the value as a string (REG_SZ), creating the key when missing.</summary>
        public static void WriteKey(RegistryKey root, string path, string name, object value)
        {
            using (RegistryKey key = root.CreateSubKey(path))
            {
                // Every value is stored as text: the int 5 becomes the string "5", and null
                // becomes an empty string.
                key.SetValue(name, Convert.ToString(value), RegistryValueKind.String);
            }
        }

        public static void DeleteValue(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path, true))
            {
                if (key != null)
                {
                    // The false argument makes a missing value a no-op instead of an exception.
                    key.DeleteValue(name, false);
                }
            }
        }

        public static void DeleteKey(RegistryKey root, string path)
        {
            // The false argument lets a missing key pass without an exception; sub-keys are
            // removed along with the key.
            root.DeleteSubKeyTree(path, false);
        }

        /// <summary>Writes the key with its values and sub-keys to a registry file (regedit format 5.00).</summary>
        public static void ExportKey(RegistryKey root, string path, string regFile)
        {
            var text = new StringBuilder("Windows Registry Editor Version 5.00").AppendLine();
            using (RegistryKey key = root.OpenSubKey(path))
            {
                if (key != null)
                {
                    Export(key, text);
                }
            }
            // The directory is created first so that writing into a new folder works; regFile must
            // include a folder part.
            Directory.CreateDirectory(Path.GetDirectoryName(regFile));
            File.WriteAllText(regFile, text.ToString(), Encoding.Unicode);
        }

        private static void Export(RegistryKey key, StringBuilder text)
        {
            // key.Name is the full path, such as HKEY_CURRENT_USER\Software\X, which is the form
            // the import matches against roots.
            text.AppendLine().AppendFormat("[{0}]", key.Name).AppendLine();
            foreach (string name in key.GetValueNames())
            {
                object value = key.GetValue(name);
                // The default value (empty name) is written as @, and an int 42 as dword:0000002a;
                // every other type is written as a quoted string.
                text.Append(name.Length == 0 ? "@" : Quote(name)).Append('=')
                    .AppendLine(value is int ? string.Format("dword:{0:x8}", value) : Quote(Convert.ToString(value)));
            }
            foreach (string name in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(name))
                {
                    Export(subKey, text);
                }
            }
        }

        /// <summary>Writes the string and dword values of a registry file (regedit format) into the registry.</summary>
        public static void ImportRegFile(string regFile)
        {
            RegistryKey key = null;
            try
            {
                foreach (string line in File.ReadAllLines(regFile).Select(l => l.Trim()))
                {
                    // Accepts a name (@ or a quoted string with backslash escapes), then =, then
                    // either a quoted string or dword plus exactly eight hex digits; other value
                    // kinds match nothing and are skipped.
                    Match value = Regex.Match(line, @"^(@|""(?:[^""\\]|\\.)*"")=(""(?:[^""\\]|\\.)*""|dword:[0-9a-fA-F]{8})$");
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        if (key != null)
                        {
                            key.Close();
                        }
                        string keyName = line.Substring(1, line.Length - 2);
                        RegistryKey root = roots.First(r => keyName.StartsWith(r.Name + "\\", StringComparison.OrdinalIgnoreCase));
                        // For "[HKEY_CURRENT_USER\Software\X]" the root is CurrentUser and
                        // "Software\X" is created if missing, opened writable.
                        key = root.CreateSubKey(keyName.Substring(root.Name.Length + 1));
                    }
                    else if (value.Success && key != null)
                    {
                        string name = value.Groups[1].Value == "@" ? string.Empty : Unquote(value.Groups[1].Value);
                        string data = value.Groups[2].Value;
                        if (data.StartsWith("dword:"))
                        {
                            // Base-16 conversion keeps the bit pattern, so dword:ffffffff is
                            // stored as -1.
                            key.SetValue(name, Convert.ToInt32(data.Substring(6), 16), RegistryValueKind.DWord);
                        }
                        else
                        {
                            key.SetValue(name, Unquote(data), RegistryValueKind.String);
                        }
                    }
                }
            }
            finally
            {
                // Closes the last opened key even when a line throws part way through the file.
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        private static string Quote(string text)
        {
            // Backslashes are doubled before quotes are escaped, so C:\a"b becomes "C:\\a\"b"
            // without the added escape being doubled again.
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private static string Unquote(string quoted)
        {
            // Drops the outer quotes and removes the backslash before any character, reversing
            // Quote: \\ becomes \ and \" becomes ".
            return Regex.Replace(quoted.Substring(1, quoted.Length - 2), @"\\(.)", "$1");
        }
    }
}
