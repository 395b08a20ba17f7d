/*
 * Stores projects and works out the period totals of the quick summary report. LoadProject and
 * LoadProjects both pass their reader to ProjectCollection's constructor, which turns rows of Id,
 * Created, Status, CustomerId, Total and Description into Project objects, and LoadProject then
 * copies the first one into this object. Insert and update share AddParameters, so both statements
 * must list their columns in its order. DeleteProject lends its Command to a Job and to each of
 * the project's jobs so their deletes go through the command that carries its transaction. It then
 * removes the customer copy and the project, rolling back if any step throws. The three totals go
 * through SumByPeriod, which returns 0 when nothing matches.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using LANDAVEL.Client.Config;

namespace Accounting.ClassLibrary
{
	/// <summary>A project (an order of one customer) holding the jobs; its customer is the ProjectCustomer CustomerId.</summary>
	public class Project : DB_Object
	{
		private int _id = 0;
		/// <summary>
		/// A new project is dated now and has status New until it is loaded or set.
		/// </summary>
		private DateTime _created = DateTime.Now;
		private ProjectStatus _status = ProjectStatus.New;
		private int _customerId = 0;
		private double _total = 0;
		private string _description = "";

		public int Id
		{
			get { return this._id; }
			set { this._id = value; }
		}
		public DateTime Created
		{
			get { return this._created; }
			set { this._created = value; }
		}
		public ProjectStatus Status
		{
			get { return this._status; }
			set { this._status = value; }
		}
		public string StatusName
		{
			get { return this._status.ToString(); }
		}
		public int CustomerId
		{
			get { return this._customerId; }
			set { this._customerId = value; }
		}
		public double Total
		{
			get { return this._total; }
			set { this._total = value; }
		}
		public string Description
		{
			get { return this._description; }
			set { this._description = value; }
		}

		public Project() : base()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		public void LoadProject()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select Id, Created, Status, CustomerId, Total, Description From Project Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;

			OleDbDataReader reader = this.Command.ExecuteReader();
			// The reader yields at most one row; coll[0] is copied only when it exists, so an
			// unknown Id leaves every field as it was.
			ProjectCollection coll = new ProjectCollection(reader);
			reader.Close();
			this.SetDBState(false);
			if (coll.Count > 0)
				this.Copy(coll[0]);
		}

		public ProjectCollection LoadProjects()
		{
			this.SetDBState(true);
			this.Command.CommandText = "Select Id, Created, Status, CustomerId, Total, Description From Project ORDER BY Id";
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();

			OleDbDataReader reader = this.Command.ExecuteReader();
			ProjectCollection coll = new ProjectCollection(reader);
			reader.Close();
			this.SetDBState(false);
			return coll;
		}

		public int InsertProject()
		{
			this.SetDBState(true);
			this.Command.CommandText = "insert into Project (Created, Status, CustomerId, Total, Description) values (?,?,?,?,?)";
			this.Command.CommandType = CommandType.Text;
			this.AddParameters();
			this.Command.ExecuteNonQuery();

			this.Command.CommandText = "Select max(Id) from Project as LastId ";
			// Cleared so the insert's five parameters are not sent with this query; a null or
			// DBNull result leaves _id unchanged.
			this.Command.Parameters.Clear();
			object id = this.Command.ExecuteScalar();
			if (id != null && id != DBNull.Value) this._id = Convert.ToInt32(id);
			this.SetDBState(false);
			return this._id;
		}

		public void UpdateProject()
		{
			this.SetDBState(true);
			this.Command.CommandText = "update Project set Created=?, Status=?, CustomerId=?, Total=?, Description=? Where Id=?";
			this.Command.CommandType = CommandType.Text;
			this.AddParameters();
			// Id is added after AddParameters because it fills the last ?, the one in the Where
			// clause.
			this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
			this.Command.ExecuteNonQuery();
			this.SetDBState(false);
		}

		/// <summary>Deletes the project with its jobs (Job.DeleteJob) and its customer copy, in one transaction.</summary>
		public void DeleteProject()
		{
			Log.Write(this, "DeleteProject");
			this.SetDBState(true);
			// The transaction is begun after the connection opens; every statement below runs on
			// this.Command inside it.
			this.StartTransaction();
			try
			{
				Job job = new Job();
				job.ProjectId = this._id;
				// The Job and each loaded job get this object's Command, so LoadJobs and every
				// DeleteJob run through the command that carries this transaction.
				job.Command = this.Command;
				foreach (Job j in job.LoadJobs(null))
				{
					j.Command = this.Command;
					j.DeleteJob();
				}

				this.Command.CommandText = "Delete from ProjectCustomer where Id=?";
				this.Command.CommandType = CommandType.Text;
				// Cleared because DeleteJob leaves its own parameters on the shared command; the
				// customer copy is found by this project's CustomerId.
				this.Command.Parameters.Clear();
				this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._customerId;
				this.Command.ExecuteNonQuery();

				this.Command.CommandText = "Delete from Project where Id=?";
				this.Command.Parameters.Clear();
				this.Command.Parameters.Add("@Id", OleDbType.Integer).Value = this._id;
				this.Command.ExecuteNonQuery();

				// Commits only after the jobs, the customer and the project are all deleted; the
				// catch rolls back and rethrows so the caller still sees the error, and the
				// finally closes the connection in both cases.
				this.CommitDB();
			}
			catch
			{
				this.RollbackDB();
				throw;
			}
			finally
			{
				this.SetDBState(false);
			}
		}

		/// <summary>
		/// The order Created, Status, CustomerId, Total, Description matches both the insert and
		/// the update column lists; Status is stored as its integer value.
		/// </summary>
		private void AddParameters()
		{
			this.Command.Parameters.Clear();
			this.Command.Parameters.Add("@Created", OleDbType.Date).Value = this._created;
			this.Command.Parameters.Add("@Status", OleDbType.Integer).Value = (int)this._status;
			this.Command.Parameters.Add("@CustomerId", OleDbType.Integer).Value = this._customerId;
			this.Command.Parameters.Add("@Total", OleDbType.Double).Value = this._total;
			this.Command.Parameters.Add("@Description", OleDbType.VarChar, 255).Value = this._description;
		}

		/// <summary>
		/// Copies every field except Id, which the caller has already set to the loaded row's Id.
		/// </summary>
		private void Copy(Project project)
		{
			this._created = project._created;
			this._status = project._status;
			this._customerId = project._customerId;
			this._total = project._total;
			this._description = project._description;
		}

		// The profit and loss of the quick summary report: the invoiced and closed projects created in the period.
		/// <summary>The amount of their jobs (of the user).</summary>
		public double GetInvoiceByPeriod(DateTime from, DateTime to, string username)
		{
			return this.SumByPeriod("SELECT Sum(j.Amount) FROM Job j inner join Project p on p.Id=j.ProjectId ", from, to, username);
		}

		/// <summary>The price of the material their job cuts took.</summary>
		public double GetCostOfGoods(DateTime from, DateTime to, string username)
		{
			return this.SumByPeriod("SELECT Sum(mc.Price) FROM ((MaterialCuts mc inner join JobCuts jc on jc.Id=mc.JobCutsId) inner join Job j on j.Id=jc.JobId) inner join Project p on p.Id=j.ProjectId ", from, to, username);
		}

		/// <summary>The price of the labor of their jobs.</summary>
		public double GetLaborExpenses(DateTime from, DateTime to, string username)
		{
			return this.SumByPeriod("SELECT Sum(jl.Price) FROM (JobLabor jl inner join Job j on j.Id=jl.JobId) inner join Project p on p.Id=j.ProjectId ", from, to, username);
		}

		private double SumByPeriod(string select, DateTime from, DateTime to, string username)
		{
			this.SetDBState(true);
			this.Command.Parameters.Clear();
			// Only projects whose Status value is 1 or 2 are counted; AppendPeriod and AppendUser
			// then add their own clauses and parameters after this one.
			StringBuilder sqls = new StringBuilder(select + "where p.Status in (1, 2) ");
			Utile.AppendPeriod(sqls, this.Command, "p.Created", from, to);
			Utile.AppendUser(sqls, this.Command, "j.Username", username);
			this.Command.CommandText = sqls.ToString();
			this.Command.CommandType = CommandType.Text;
			object sum = this.Command.ExecuteScalar();
			this.SetDBState(false);
			// A Sum over no rows returns DBNull, which is reported as 0, so a period with no
			// matching project gives 0 instead of an error.
			return sum == null || sum == DBNull.Value ? 0 : Convert.ToDouble(sum);
		}
	}

	public class ProjectCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Reads every remaining row of the reader, which the caller must close afterwards.
		/// </summary>
		public ProjectCollection(OleDbDataReader reader) : base()
		{
			while (reader.Read())
			{
				Project project = new Project();
				project.Id = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) project.Created = reader.GetDateTime(1);
				// A status value not defined in ProjectStatus is skipped, leaving the project's
				// default New.
				if (!reader.IsDBNull(2) && Enum.IsDefined(typeof(ProjectStatus), reader.GetInt32(2))) project.Status = (ProjectStatus)reader.GetInt32(2);
				if (!reader.IsDBNull(3)) project.CustomerId = reader.GetInt32(3);
				if (!reader.IsDBNull(4)) project.Total = reader.GetDouble(4);
				if (!reader.IsDBNull(5)) project.Description = reader.GetString(5);
				this.InnerList.Add(project);
			}
		}

		public Project this[int index]
		{
			get { return (Project)this.InnerList[index]; }
		}
	}
}
