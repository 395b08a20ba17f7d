/*
 * Answers questions about the running system (Windows version, administrator role, default web
 * browser) and prepares ProcessStartInfo, optionally for another user's credentials.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;

namespace TalneVan
{
    public class RunTimeController
    {
        /// <summary>Vista or later (UAC).</summary>
        public static bool IsReallyVista()
        {
            // Version major 6 and above covers Vista and every later NT release.
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }

        public static bool IsElevated()
        {
            // Under UAC a non-elevated process of an administrator reports false here, since its
            // token has the Administrators group filtered out.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>The program registered for http links; explorer.exe (which hands a link on to it) when none is.</summary>
        public static string GetSystemDefaultBrowser()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
            {
                string command = key == null ? null : key.GetValue(null) as string;
                if (string.IsNullOrEmpty(command))
                {
                    return "explorer.exe";
                }
                // A quoted command yields the path between the first pair of quotes, e.g.
                // "C:\Program Files\B\b.exe" -- "%1" gives C:\Program Files\B\b.exe; otherwise the
                // text up to the first space.
                return command.StartsWith("\"") ? command.Substring(1, command.IndexOf('"', 1) - 1) : command.Split(' ')[0];
            }
        }

        public ProcessStartInfo InitProcessStartInfo(string exe, string args, string user, string password, string domain)
        {
            var startInfo = new ProcessStartInfo(exe, args ?? string.Empty);
            if (!string.IsNullOrEmpty(user))
            {
                // Credentials are honoured only without the shell, and Process.Start rejects a
                // UserName while UseShellExecute is true.
                startInfo.UseShellExecute = false;
                startInfo.UserName = user;
                startInfo.Domain = domain;
                startInfo.Password = new System.Security.SecureString();
                // A null password becomes an empty SecureString.
                foreach (char c in password ?? string.Empty)
                {
                    startInfo.Password.AppendChar(c);
                }
            }
            return startInfo;
        }
    }
}
