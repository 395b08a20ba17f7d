/*
 * Reads and writes rows of the Users table through the OleDb command of DB_Object. Each operation
 * calls SetDBState(true), runs one parameterised command, then calls SetDBState(false). Passwords
 * are kept as loaded. InsertUser and UpdateUser write StoredPassword, which hashes plain text with
 * a fresh random salt, and CheckPassword accepts a typed password against either the hashed or the
 * plain form. UserCollection carries the rows that LoadUsers returns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// A user of Accounting (table Users). sCanCut and sCanReport are the rights of the user logged in.
	/// </summary>
	public class User : DB_Object
	{
		public static bool sCanCut = false;
		public static bool sCanReport = false;
		/// <summary>
		/// Marks a stored password as hashed. StoredPassword and CheckPassword both test for it.
		/// </summary>
		private const string HashPrefix = "PBKDF2$";

		private string _username = "";
		private string _password = "";
		private string _fullName = "";
		private bool _canCut = false;
		private bool _canReport = false;
		/// <summary>
		/// A user whose Role column is null or holds an undefined value keeps LimitedUser.
		/// </summary>
		private UserRole _role = UserRole.LimitedUser;

		public string Username
		{
			get { return this._username; }
			set { this._username = value; }
		}
		/// <summary>The user's password (the database password is base.Password).</summary>
		public new string Password
		{
			get { return this._password; }
			set { this._password = value; }
		}
		public string FullName
		{
			get { return this._fullName; }
			set { this._fullName = value; }
		}
		public bool CanCut
		{
			get { return this._canCut; }
			set { this._canCut = value; }
		}
		public bool CanReport
		{
			get { return this._canReport; }
			set { this._canReport = value; }
		}
		public UserRole Role
		{
			get { return this._role; }
			set { this._role = value; }
		}

		public User() : base()
		{
			// Every User points at the accounting database. base.Password is the database
			// password, which the new Password property below hides.
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			base.Password = "<db-password>";
		}

		/// <summary>Loads the user by Username; false when there is none.</summary>
		public bool LoadUser()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select Password, FullName, CanCut, CanReport, Role From Users Where Username=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// OleDb fills the ? markers in the order the parameters are added. The names are not
			// used for matching.
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;

			bool found = false;
			OleDbDataReader reader = this.Command.ExecuteReader();
			// Only the first matching row is read.
			if (reader.Read())
			{
				found = true;
				this._password = reader.IsDBNull(0) ? "" : reader.GetString(0);
				this._fullName = reader.IsDBNull(1) ? "" : reader.GetString(1);
				if (!reader.IsDBNull(2)) this._canCut = reader.GetBoolean(2);
				if (!reader.IsDBNull(3)) this._canReport = reader.GetBoolean(3);
				// The role is taken only when it is a defined UserRole value; otherwise the
				// earlier value stays.
				if (!reader.IsDBNull(4) && Enum.IsDefined(typeof(UserRole), reader.GetInt32(4))) this._role = (UserRole)reader.GetInt32(4);
			}
			reader.Close();
			this.SetDBState(false);
			return found;
		}

		public void InsertUser()
		{
			this.SetDBState(true);
			// Parameter order must follow this column list: Username, Password, FullName, CanCut,
			// CanReport, Role.
			this.Command.CommandText = "insert into Users (Username, Password, FullName, CanCut, CanReport, Role) values (?,?,?,?,?,?)";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;
			// A plain password is hashed at this point. An already hashed one is written
			// unchanged.
			this.Command.Parameters.Add("@Password", OleDbType.VarChar, 255).Value = this.StoredPassword;
			this.Command.Parameters.Add("@FullName", OleDbType.VarChar, 255).Value = this._fullName;
			this.Command.Parameters.Add("@CanCut", OleDbType.Boolean).Value = this._canCut;
			this.Command.Parameters.Add("@CanReport", OleDbType.Boolean).Value = this._canReport;
			this.Command.Parameters.Add("@Role", OleDbType.Integer).Value = (int)this._role;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>The password as it is stored: a salted PBKDF2 hash ("PBKDF2$salt$hash"); a hash loaded and left unchanged stays.</summary>
		private string StoredPassword
		{
			get
			{
				// A hashed password kept from LoadUser is returned as is, so saving a loaded user
				// does not hash the hash again.
				if (this._password.StartsWith(HashPrefix))
					return this._password;
				// A new 16-byte salt on each call, so the same password stored twice gives two
				// different strings.
				byte[] salt = new byte[16];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(salt);
				// The result is prefix, Base64 salt, "$", Base64 hash. Base64 never contains "$",
				// so CheckPassword can split on it.
				return HashPrefix + Convert.ToBase64String(salt) + "$" + Derive(this._password, salt);
			}
		}

		/// <summary>The PBKDF2 hash of a password with its salt (10,000 rounds, 32 bytes), as Base64.</summary>
		private static string Derive(string password, byte[] salt)
		{
			// This constructor uses HMAC-SHA1. Thirty-two bytes become 44 Base64 characters.
			using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
				return Convert.ToBase64String(pbkdf2.GetBytes(32));
		}

		/// <summary>True when password is the user's loaded one: against its hash, or as it is when it was stored before hashing (or is none).</summary>
		public bool CheckPassword(string password)
		{
			// Without the prefix the texts are compared directly, so an empty stored password
			// matches only an empty password.
			if (!this._password.StartsWith(HashPrefix))
				return this._password == password;
			// parts[0] is "PBKDF2", parts[1] the salt and parts[2] the hash. The typed password is
			// derived with the same salt and rounds, then compared as Base64 text.
			string[] parts = this._password.Split('$');
			return Derive(password, Convert.FromBase64String(parts[1])) == parts[2];
		}

		/// <summary>All users, by user name.</summary>
		public UserCollection LoadUsers()
		{
			return LoadUsers("", false);
		}

		/// <summary>The users whose user name begins with name (isWholeMatch: equals it), by user name.</summary>
		public UserCollection LoadUsers(string name, bool isWholeMatch)
		{
			this.SetDBState(true);
			// The Where clause and its parameter are added only for a non-empty name. Order By
			// applies either way.
			this.Command.CommandText = "Select Username, Password, FullName, CanCut, CanReport, Role From Users" + (name.Length > 0 ? " Where Username like ?" : "") + " Order By Username";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			if (name.Length > 0)
				this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = isWholeMatch ? name : name + "%";
			UserCollection users = new UserCollection();
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				User user = new User();
				user.Username = reader.GetString(0);
				// The stored text, hashed or plain, goes into Password, so UpdateUser on this
				// object writes a hash back unchanged.
				user.Password = reader.IsDBNull(1) ? "" : reader.GetString(1);
				user.FullName = reader.IsDBNull(2) ? "" : reader.GetString(2);
				if (!reader.IsDBNull(3)) user.CanCut = reader.GetBoolean(3);
				if (!reader.IsDBNull(4)) user.CanReport = reader.GetBoolean(4);
				if (!reader.IsDBNull(5) && Enum.IsDefined(typeof(UserRole), reader.GetInt32(5))) user.Role = (UserRole)reader.GetInt32(5);
				users.Add(user);
			}
			reader.Close();
			this.SetDBState(false);
			return users;
		}

		public void UpdateUser()
		{
			this.SetDBState(true);
			// Username goes last to match the final ?. It is the key, so this command cannot
			// rename a user.
			this.Command.CommandText = "update Users set Password=?, FullName=?, CanCut=?, CanReport=?, Role=? where Username=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// Re-hashes only when Password was set to plain text since the user was loaded.
			this.Command.Parameters.Add("@Password", OleDbType.VarChar, 255).Value = this.StoredPassword;
			this.Command.Parameters.Add("@FullName", OleDbType.VarChar, 255).Value = this._fullName;
			this.Command.Parameters.Add("@CanCut", OleDbType.Boolean).Value = this._canCut;
			this.Command.Parameters.Add("@CanReport", OleDbType.Boolean).Value = this._canReport;
			this.Command.Parameters.Add("@Role", OleDbType.Integer).Value = (int)this._role;
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		public void DeleteUser()
		{
			this.SetDBState(true);
			this.Command.CommandText = "delete from Users where Username=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Username", OleDbType.VarChar, 255).Value = this._username;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>Number of users (0 before the first login).</summary>
		public int CountUsers()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select count(*) From Users";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			// frmLogin takes a count of 0 to mean the first login.
			int count = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return count;
		}
	}

	/// <summary>
	/// Typed wrapper over CollectionBase's list. The indexer casts each item back to User.
	/// </summary>
	public class UserCollection : System.Collections.CollectionBase
	{
		public User this[int index]
		{
			get { return (User)this.List[index]; }
		}
		public void Add(User user)
		{
			this.List.Add(user);
		}
		public void Insert(int index, User user)
		{
			this.List.Insert(index, user);
		}
	}
}
