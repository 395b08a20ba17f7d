/*
 * Reads and writes the current user's values under one fixed key, with the section appended as a
 * subkey path; RegistryHelper does the registry access itself.
 */
using Microsoft.Win32;
using TalneVan.Helpers;

namespace Accounting
{
	/// <summary>Accounting's values in the registry: HKCU\Software\LANDAVELSoftware\&lt;section&gt;.</summary>
	public static class AccountingRegistry
	{
		private const string RootPath = @"Software\LANDAVELSoftware\";

		public static object GetValue(string section, string name)
		{
			return RegistryHelper.ReadKey(Registry.CurrentUser, RootPath + section, name);
		}

		public static void SetValue(string section, string name, object value)
		{
			RegistryHelper.WriteKey(Registry.CurrentUser, RootPath + section, name, value);
		}
	}
}
