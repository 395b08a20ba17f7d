using System.Data;
using System.Data.OleDb;

namespace LANDAVEL.Client.Framework.DAL
{
	/// <summary>
	/// Base of the Accounting data classes: one Jet database (FullPath, Password) reached through one command.
	/// A parent object hands its Command (with its connection and transaction) to its children; the connection
	/// is closed only by the object that opened it, and never while a transaction is pending on it.
	/// </summary>
	public abstract class DB_Object
	{
		private OleDbCommand _command = null;
		private bool _isOwnCommand = false;

		public string FullPath { get; set; }

		public string Password { get; set; }

		public OleDbCommand Command
		{
			get { return this._command; }
			set
			{
				this._command = value;
				this._isOwnCommand = false;
			}
		}

		public bool IsTrans
		{
			get { return this._command != null && this._command.Transaction != null; }
		}

		/// <summary>true: opens the connection (made from FullPath when none is open); false: closes it.</summary>
		public void SetDBState(bool open)
		{
			if (open)
			{
				if (this._command == null)
				{
					this._command = new OleDbCommand();
					this._isOwnCommand = true;
				}
				if (this._command.Connection == null)
					this._command.Connection = new OleDbConnection();
				if (this._command.Connection.State != ConnectionState.Open)
				{
					OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
					builder.Provider = "Microsoft.Jet.OLEDB.4.0";
					builder.DataSource = this.FullPath;
					builder["Jet OLEDB:Database Password"] = this.Password;
					this._command.Connection.ConnectionString = builder.ConnectionString;
					this._command.Connection.Open();
				}
			}
			else if (this._command != null && this._isOwnCommand && !this.IsTrans && this._command.Connection != null)
			{
				this._command.Connection.Close();
			}
		}

		public void StartTransaction()
		{
			this._command.Transaction = this._command.Connection.BeginTransaction();
		}

		public void CommitDB()
		{
			this._command.Transaction.Commit();
			this._command.Transaction = null;
		}

		public void RollbackDB()
		{
			if (this.IsTrans)
			{
				this._command.Transaction.Rollback();
				this._command.Transaction = null;
			}
		}
	}
}

namespace Accounting.ClassLibrary
{
	/// <summary>The same base, as the data classes of Accounting.ClassLibrary name it.</summary>
	public abstract class DB_Object : LANDAVEL.Client.Framework.DAL.DB_Object
	{
	}
}
