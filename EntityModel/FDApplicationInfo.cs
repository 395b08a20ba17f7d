/*
 * Describes an installed application by name, install path, version, a system-registry check flag
 * and an executable file name. The executable name has no setter, so only the five-argument
 * constructor gives it a value.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	public class FDApplicationInfo
	{
		#region Fields and Properties

		private string _name;
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _installPath;
		public string InstallPath
		{
			get { return _installPath; }
			set { _installPath = value; }
		}

		private string _version;
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		private bool _checkSystemReg;
		public bool CheckSystemReg
		{
			get { return _checkSystemReg; }
			set { _checkSystemReg = value; }
		}

		#endregion


		/// <summary>
		/// Sets the three strings to empty but leaves ExeFileName null and CheckSystemReg false.
		/// </summary>
		public FDApplicationInfo()
		{
			_name = string.Empty;
			_installPath = string.Empty;
			_version = string.Empty;
		}

		private string _exeFilename;
		/// <summary>
		/// Read-only; it stays null unless the five-argument constructor was used.
		/// </summary>
		public string ExeFileName
		{
			get { return _exeFilename; }
		}

		/// <summary>
		/// Copies the arguments as given, nulls included, unlike the parameterless constructor,
		/// which substitutes empty strings.
		/// </summary>
		public FDApplicationInfo(string name,
			string installPath,
			string version,
			bool checkSystemReg)
		{
			_name = name;
			_installPath = installPath;
			_version = version;
			_checkSystemReg = checkSystemReg;
		}

		public FDApplicationInfo(string name,
			string installPath,
			string version,
			bool checkSystemReg,
			string exeFileName) : this(name, installPath, version, checkSystemReg)
		{
			_exeFilename = exeFileName;
		}
	}
}
