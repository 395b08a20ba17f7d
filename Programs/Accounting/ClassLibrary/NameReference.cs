/*
 * Gives the tables State, CarColor and FilmType one shared set of reads and writes on their Id and
 * Name columns. Each subclass's constructor fixes the table name, which is spliced into the SQL.
 * Every operation starts with Prepare, which opens the connection and resets the shared Command,
 * and ends with SetDBState(false). The protected Load, Delete, Insert and Update are reached
 * through the subclasses' named wrappers or through the public Save and Exists. The list form of
 * Load builds each row through a factory, so the rows come back as the subclass's own type in its
 * collection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// A reference of the Accounting DB that is only a name (tables State, CarColor, FilmType: Id, Name),
	/// read and written the way City does it. The classes below give it the names their lists call.
	/// </summary>
	public abstract class NameReference : DB_Object
	{
		/// <summary>
		/// Set once, from a subclass constructor, and concatenated into every statement, so it must
		/// be a table of the Accounting database holding Id and Name.
		/// </summary>
		private readonly string _table;
		private int _id = 0;
		private string _name = "";

		public int Id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		protected NameReference(string table) : base()
		{
			this._table = table;
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<DB_PASSWORD>";
		}

		/// <summary>
		/// Clearing the parameters matters because Command is reused: parameters left over from an
		/// earlier statement would bind to this statement's ? marks by position.
		/// </summary>
		private void Prepare(string sql)
		{
			this.SetDBState(true);
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
		}

		protected void Load()
		{
			// Only Name is read; when the Id has no row or the Name is null, _name keeps its
			// previous value.
			Prepare("Select Name From " + this._table + " Where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
			object name = this.Command.ExecuteScalar();
			if (name != null && name != DBNull.Value) this._name = (string)name;
			this.SetDBState(false);
		}

		/// <summary>The rows whose name begins with name (isWholeMatch: equals it), by name.</summary>
		protected void Load(string name, bool isWholeMatch, IList list, Func<NameReference> create)
		{
			// name must not be null; when it is empty, the LIKE clause is left out and every row
			// is listed. Otherwise the match is by prefix, or with isWholeMatch the name is passed
			// as is, where any % or _ in it still act as wildcards. Example: "Bl" matches "Black"
			// and "Blue", but with isWholeMatch only "Bl".
			Prepare("SELECT Id, Name FROM " + this._table + " where true " + (name.Length > 0 ? "and Name like ? " : "") + "ORDER BY Name");
			if (name.Length > 0)
				this.Command.Parameters.Add("@Name", OleDbType.VarChar).Value = isWholeMatch ? name : name + "%";
			OleDbDataReader reader = this.Command.ExecuteReader();
			while (reader.Read())
			{
				// create() is called once per row so each item is of the calling subclass; only Id
				// and Name are filled, through the public properties.
				NameReference item = create();
				item.Id = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) item.Name = reader.GetString(1);
				list.Add(item);
			}
			reader.Close();
			this.SetDBState(false);
		}

		protected void Delete()
		{
			Prepare("Delete from " + this._table + " where Id=?");
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		protected int Insert()
		{
			Prepare("insert into " + this._table + " (Name) values (?)");
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
			this.Command.ExecuteNonQuery();
			// The second Prepare clears the insert's parameter; the new Id is the highest one
			// after the insert, and it is both stored and returned.
			Prepare("Select max(Id) from " + this._table);
			this._id = Convert.ToInt32(this.Command.ExecuteScalar());
			this.SetDBState(false);
			return this._id;
		}

		protected void Update()
		{
			Prepare("update " + this._table + " set Name=? Where Id=?");
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>true when another row has this name.</summary>
		public bool Exists()
		{
			// The row's own Id is excluded, so keeping a row's current name is not a clash, while
			// an unsaved row (Id 0) is compared with every row. Example: Name "Red" with Id 5 and
			// another row "Red" with Id 7 gives true; ExecuteScalar returns null when no row
			// matches.
			Prepare("select Id from " + this._table + " where Name=? and Id <> ?");
			this.Command.Parameters.Add("@Name", OleDbType.VarChar, 255).Value = this._name;
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
			bool exists = this.Command.ExecuteScalar() != null;
			this.SetDBState(false);
			return exists;
		}

		/// <summary>Saves the row: updated when it has an Id, else inserted.</summary>
		public void Save()
		{
			// Id > 0 is the only test; an Id that has no row runs an update that changes nothing.
			if (this._id > 0) Update();
			else Insert();
		}
	}

	/// <summary>
	/// Each subclass binds NameReference to one table and exposes its operations under
	/// table-specific names.
	/// </summary>
	public class State : NameReference
	{
		public State() : base("State") { }
		public void LoadState() { Load(); }
		public StateCollection LoadStates(string name, bool isWholeMatch)
		{
			StateCollection coll = new StateCollection();
			Load(name, isWholeMatch, (IList)coll, () => new State());
			return coll;
		}
		public void DeleteState() { Delete(); }
	}
	/// <summary>
	/// The collection types add nothing to CollectionBase; Load fills them through IList, and
	/// readers reach their items through the IList indexer.
	/// </summary>
	public class StateCollection : CollectionBase { }

	public class CarColor : NameReference
	{
		public CarColor() : base("CarColor") { }
		public void LoadCarColor() { Load(); }
		public CarColorCollection LoadCarColors(string name, bool isWholeMatch)
		{
			CarColorCollection coll = new CarColorCollection();
			Load(name, isWholeMatch, (IList)coll, () => new CarColor());
			return coll;
		}
		public void DeleteCarColor() { Delete(); }
	}
	public class CarColorCollection : CollectionBase { }

	public class FilmType : NameReference
	{
		public FilmType() : base("FilmType") { }
		public void LoadFilmType() { Load(); }
		public FilmTypeCollection LoadFilmTypes(string name, bool isWholeMatch)
		{
			FilmTypeCollection coll = new FilmTypeCollection();
			Load(name, isWholeMatch, (IList)coll, () => new FilmType());
			return coll;
		}
		public void DeleteFilmType() { Delete(); }
	}
	public class FilmTypeCollection : CollectionBase { }
}
