/*
 * Reads, writes and deletes rows of the Job table through OLE DB, along with the cuts, vehicle,
 * labor and fixed-price rows tied to a job, and works out the job's material, labor and total
 * amounts. A Job is loaded by Id, by project or as the newest job, edited through its properties,
 * and written back with InsertJob, UpdateJob or UpdateProectId. CalculateAmountNumbers and Close
 * read the job's cuts, labor and fixed-price records, fill in the amount fields and then call
 * UpdateJob. The multi-step methods DeleteJob, InsertJobCollections, UndoCuts and Revert run
 * inside a transaction. They hand the inherited Command to child objects so that the child deletes
 * and inserts run in that same transaction. JobCollection turns a reader over Job rows into Job
 * objects and expects the column order used by the queries here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Accounting.ClassLibrary;
using TalneVan;

namespace Accounting.ClassLibrary
{
    /// <summary>
    /// Each public method brackets its database work between SetDBState(true) and SetDBState(false)
    /// and reuses the single inherited Command, so the text and parameters from one call are
    /// replaced by the next.
    /// </summary>
    public class Job : DB_Object
    {
        #region Fields

        /// <summary>
        /// Zero means the job has not been saved yet. InsertJob fills it from the database, and
        /// CalculateAmountNumbers and Close refuse to run while it is still zero.
        /// </summary>
        private int _id = 0;
        private int _projectId = 0;
        private string _title = "";
        private string _description = "";
        /// <summary>
        /// Scales the summed labor amount in the amount calculations. For example, 1.1 turns 200
        /// into 220.
        /// </summary>
        private double _laborMultiplier = 1.0;
        /// <summary>
        /// Scales every cut's material price in the amount calculations. LoadJob maps a stored zero
        /// back to 1.
        /// </summary>
        private double _materialMultiplier = 1.0;
        private LaborType _laborType = LaborType.ByCar;
        private double _laborRate = 1.0;
        private JobStatus _jobStatus = JobStatus.New;
        /// <summary>
        /// Holds the computed total whatever the status is. The Amount property only shows it once
        /// the job is closed, but UpdateJob and InsertJob write this raw field.
        /// </summary>
        private double _amount = 0.0;
        private double _amountMaterial = 0.0;
        private double _amountLabor = 0.0;
        private double _amountFixPrice = 0.0;
        private bool _isFixPrice = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Every Job built here or by JobCollection gets its database location and password from
        /// this constructor, so new instances are ready to run queries without further setup.
        /// </summary>
        public Job()
        {
            FullPath = LANDAVEL.Client.Config.LANDAVELAccountingFolders.DBFullPath;
            Password = "<db-password>";
            _materialMultiplier = 1;
        }

        #endregion

        #region Properties

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public double Amount
        {
            // Returns the stored total only for closed jobs. A New job with a stored amount of 150
            // reports 0, and the same job after Close reports 150.
            get { if (_jobStatus == JobStatus.Close) return _amount; else return 0; }
            set { _amount = value; }
        }

        public double AmountMaterial
        {
            get { return _amountMaterial; }
            set { _amountMaterial = value; }
        }

        public double AmountLabor
        {
            get { return _amountLabor; }
            set { _amountLabor = value; }
        }

        public double AmountFixPrice
        {
            get { return _amountFixPrice; }
            set { _amountFixPrice = value; }
        }

        public double LaborMultiplier
        {
            get { return _laborMultiplier; }
            set { _laborMultiplier = value; }
        }

        public double MaterialMultiplier
        {
            get { return _materialMultiplier; }
            set { _materialMultiplier = value; }
        }

        public LaborType TheLaborType
        {
            get { return _laborType; }
            set { _laborType = value; }
        }

        public double LaborRate
        {
            get { return _laborRate; }
            set { _laborRate = value; }
        }

        public JobStatus Status
        {
            get { return _jobStatus; }
            set { _jobStatus = value; }
        }

        public string StatusName
        {
            // Display text comes from JobStatusName.Description for the current status, so it
            // follows any change made through Status.
            get { return JobStatusName.Description(_jobStatus); }
        }

        public bool IsFixPrice
        {
            get { return _isFixPrice; }
            set { _isFixPrice = value; }
        }

        /// <summary>
        /// Written as DBNull by InsertJob when null. UpdateJob writes DBNull when it is null or
        /// empty.
        /// </summary>
        public string Username { get; set; }

        //If Description is empty, show the Job number instead.
        public string DisplayName
        {
            get
            {
                return String.IsNullOrEmpty(Description) ?
                    string.Format("Job #{0}", Id) :
                    Description;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Fills this instance from the Job row whose Id matches the current Id, so set Id before
        /// calling. If no row matches, every field keeps its previous value.
        /// </summary>
        public void LoadJob()
        {
            SetDBState(true);

            //ID is the first, then the other parameters are selected.
            StringBuilder sb = new StringBuilder();
            sb.Append("Select Id, ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, " +
                "LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice ");
            sb.Append("From Job ");
            sb.Append("Where Id=?");
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            // OLE DB binds '?' placeholders by position, not by name, so the order of added
            // parameters must match the order of '?' in the text.
            Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

            OleDbDataReader reader = Command.ExecuteReader();
            if (reader.HasRows)
            {
                if (reader.Read())
                {
                    // Id is read without a null check, because the row was found by Id.
                    _id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) _projectId = reader.GetInt32(1);
                    if (!reader.IsDBNull(2)) _title = reader.GetString(2);
                    if (!reader.IsDBNull(3)) _description = reader.GetString(3);
                    if (!reader.IsDBNull(4))
                    {
                        _laborMultiplier = reader.GetDouble(4);
                    }
                    //The material multiplier can be zero!!!
                    if (!reader.IsDBNull(5))
                    {
                        _materialMultiplier = reader.GetDouble(5);
                        // A stored material multiplier of zero would price every cut at 0, so it
                        // is replaced by 1. A row holding 0 loads as 1, while a row holding 1.2
                        // stays 1.2.
                        if (_materialMultiplier == 0)
                        {
                            _materialMultiplier = 1;
                        }
                    }
                    if (!reader.IsDBNull(6))
                    {
                        int x = reader.GetInt32(6);
                        // An integer that is not a defined LaborType leaves the previous value,
                        // which for a new instance is ByCar. The status below is handled the same
                        // way.
                        if (Enum.IsDefined(typeof(LaborType), x)) _laborType = (LaborType)x;
                    }

                    if (!reader.IsDBNull(7)) _laborRate = reader.GetDouble(7);
                    if (!reader.IsDBNull(8))
                    {
                        int status = reader.GetInt32(8);
                        if (Enum.IsDefined(typeof(JobStatus), status)) _jobStatus = (JobStatus)status;
                    }

                    if (!reader.IsDBNull(9)) _amount = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) _amountMaterial = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) _amountLabor = reader.GetDouble(11);
                    if (!reader.IsDBNull(12)) _amountFixPrice = reader.GetDouble(12);
                    if (!reader.IsDBNull(13)) _isFixPrice = reader.GetBoolean(13);
                }
            }

            reader.Close();
            SetDBState(false);
        }

        /// <summary>
        /// Returns jobs with status codes 0 or 1, optionally filtered by username and vehicle VIN,
        /// ordered by job Id. The reader is handed to JobCollection, which needs the Username
        /// column as the fifteenth field.
        /// </summary>
        public JobCollection LoadJobs(string username, string vin, string sortOrder)
        {
            SetDBState(true);

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT j.Id, j.ProjectId, j.Title, j.Description, j.LaborMultiplier, " +
                "j.MaterialMultiplier, j.LaborType, j.LaborRate, j.Status, j.Amount, j.AmountMaterial, " +
                "j.AmountLabor, j.AmountFixPrice, j.IsFixPrice, j.Username ");

            // The left join keeps jobs without a vehicle. A job linked to several JobVehicle rows
            // comes back once per linked row.
            sb.AppendFormat(
                "FROM Job j left join JobVehicle jv on j.Id = jv.JobId where j.Status in ( {0},{1}) ",
                0,
                1
                );

            // The filter uses LIKE with the caller's text as given, so a partial match works only
            // if the caller includes wildcard characters.
            if (!String.IsNullOrEmpty(username))
            {
                sb.Append(" and j.Username like ? ");
            }

            // When a VIN is given, jobs without a vehicle drop out, because their joined Vin is
            // null and fails the LIKE test.
            if (!String.IsNullOrEmpty(vin))
            {
                sb.Append("  and jv.Vin like ? ");
            }

            // Only "ASC" or "DESC", trimmed and in any letter case, reach the SQL. Anything else,
            // including null, becomes an empty string and leaves the database's default order. For
            // example, " desc " becomes "DESC" and "Title" becomes "".
            string safeSortOrder = String.Equals((sortOrder ?? "").Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" :
                (String.Equals((sortOrder ?? "").Trim(), "ASC", StringComparison.OrdinalIgnoreCase) ? "ASC" : "");
            sb.Append("ORDER BY j.Id " + safeSortOrder);

            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();

            // Parameters are added in the same conditional order as their '?' placeholders,
            // username before vin, so positional binding lines up whichever filters are present.
            if (!String.IsNullOrEmpty(username))
            {
                Command.Parameters.AddWithValue("@username", username);
            }

            if (!String.IsNullOrEmpty(vin))
            {
                Command.Parameters.AddWithValue("@vin", vin);
            }

            OleDbDataReader reader = Command.ExecuteReader();

            JobCollection jobUserCollection = new JobCollection(reader);

            reader.Close();
            SetDBState(false);

            return jobUserCollection;
        }

        /// <summary>
        /// Load all jobs by project id
        /// </summary>
        /// <param name="username">username, set null to ignore</param>
        /// <returns></returns>
        public JobCollection LoadJobs(string username)
        {
            // Lists the jobs of the project held in ProjectId, so set ProjectId before calling.
            // The username parameter is added only when the extra placeholder was appended.
            SetDBState(true);

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT Id, ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, " +
                "LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice, Username ");
            sb.Append("FROM Job ");
            sb.Append("Where ProjectId = ?");
            if (!String.IsNullOrEmpty(username))
            {
                sb.Append(" and Username like ? ");
            }
            sb.Append("ORDER BY Id");
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@ProjectId", OleDbType.Integer).Value = _projectId;

            if (!String.IsNullOrEmpty(username))
            {
                Command.Parameters.AddWithValue("@username", username);
            }

            OleDbDataReader reader = Command.ExecuteReader();

            JobCollection jobCollection = new JobCollection(reader);

            reader.Close();
            SetDBState(false);

            return jobCollection;
        }

        /// <summary>
        /// Deletes the job row and its dependent records. If a transaction is already open it joins
        /// it and leaves commit or rollback to the caller; otherwise it opens, commits or rolls
        /// back its own.
        /// </summary>
        public void DeleteJob()
        {
            SetDBState(true);

            bool fIsTrans = IsTrans;
            if (!fIsTrans) StartTransaction();
            try
            {
                //Delete the job requirements
                StringBuilder sb = new StringBuilder();
                // Needs Id to be set. Only the Job row is removed here; the dependent records are
                // removed by the steps that follow.
                sb.Append("Delete from Job where Id=?");
                Command.CommandText = sb.ToString();
                Command.CommandType = CommandType.Text;
                Command.Parameters.Clear();
                Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;
                Command.ExecuteNonQuery();

                //Delete the job in vender tables
                CUTLogOLEController autoCutOLEController = new CUTLogOLEController();
                autoCutOLEController.ReleaseCutsFromJob(_id);

                //Delete the job vehicle
                JobVehicle jobVehicle = new JobVehicle();
                // Sharing this Command puts the child deletes inside the same transaction, so a
                // failure in any step rolls back the Job delete as well.
                jobVehicle.Command = Command;
                jobVehicle.LoadVehicle(_id);
                jobVehicle.DeleteVehicle();

                //Delete from jobCuts
                JobCuts jobCuts = new JobCuts();
                jobCuts.Command = Command;
                jobCuts.JobId = _id;
                // Each dependent record set is found by JobId and then deleted one record at a
                // time through its own class.
                JobCutsCollection jobCutsCollection = jobCuts.LoadJobCutses(null);
                foreach (JobCuts jc in jobCutsCollection)
                {
                    jc.LoadCuts();//We do not want to delete the cuts, just the record of the job cuts
                    jc.Command = Command;
                    jc.DeleteCuts();
                }

                //Delete job labor
                JobLabor jobLabor = new JobLabor();
                jobLabor.Command = Command;
                jobLabor.JobId = _id;
                JobLaborCollection jobLaborCollection = jobLabor.LoadJobLabors();
                foreach (JobLabor jl in jobLaborCollection)
                {
                    jl.Command = Command;
                    jl.DeleteLabor();
                }

                //Delete job FixPrice
                JobFixPrice jobFixPrice = new JobFixPrice();
                jobFixPrice.Command = Command;
                jobFixPrice.JobId = _id;
                JobFixPriceCollection jobFixPriceCollection = jobFixPrice.LoadJobFixPrices();
                foreach (JobFixPrice jfp in jobFixPriceCollection)
                {
                    jfp.Command = Command;
                    jfp.DeleteFixPrice();
                }

                //Delete the job in vender tables
                AccountingOLEController accountingOLEController = new AccountingOLEController(null, null);
                // Once the local rows are gone, the cut-log records tied to this job are released
                // through the accounting controller.
                accountingOLEController.ReleaseJobCutsInCutlog(_id, null);

                if (!fIsTrans) CommitDB();
            }
            catch
            {
                // A rethrow after rollback passes the original exception to the caller. When
                // joined to an outer transaction, the rollback is left to whoever opened it.
                if (!fIsTrans) RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
        }

        /// <summary>
        /// Adds one JobCuts row for every Cuts in the list under the current job Id, then reports
        /// their ThumbnailFile values to the cut log, all in one transaction. An empty list inserts
        /// nothing and reports an empty array.
        /// </summary>
        public void InsertJobCollections(ArrayList cutsList)
        {
            SetDBState(true);
            StartTransaction();
            try
            {
                StringBuilder sb = new StringBuilder();

                // A single JobCuts instance is reused. Copy overwrites it from each Cuts before
                // InsertCuts, so the fields of one cut do not carry into the next.
                JobCuts jc = new JobCuts();
                jc.JobId = _id;
                jc.Command = Command;

                List<string> usedBarcodeList = new List<string>();

                foreach (Cuts c in cutsList)
                {
                    jc.Copy(c);
                    jc.InsertCuts();
                    // The ThumbnailFile values are collected in the same order the cuts were
                    // inserted.
                    usedBarcodeList.Add(c.ThumbnailFile);
                }

                AccountingOLEController cutOLEController = new AccountingOLEController(null, null);
                // Runs before CommitDB, so an exception from the cut log rolls back the JobCuts
                // inserts.
                cutOLEController.CommitJobCutsInCutlog(_id, usedBarcodeList.ToArray());

                CommitDB();
            }
            catch
            {
                RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
        }

        /// <summary>
        /// Inserts the current fields as a new Job row and returns the new Id, which is also stored
        /// in Id. Parameters follow the fourteen placeholders in column order.
        /// </summary>
        public int InsertJob()
        {
            SetDBState(true);

            StringBuilder sb = new StringBuilder();

            sb.Append("insert into Job (ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier,  " +
                          "LaborType, LaborRate, Status, Amount,AmountMaterial, AmountLabor, AmountFixPrice,IsFixPrice,Username) values " +
                          "(?,?,?,?,?,  ?,?,?,?,?, ?, ?,?,?)"); //增加username的插入值

            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@ProjectId", OleDbType.Integer).Value = _projectId;
            Command.Parameters.Add("@Title", OleDbType.VarChar, 255).Value = _title;
            Command.Parameters.Add("@Description", OleDbType.VarChar, 255).Value = _description;
            Command.Parameters.Add("@LaborMultiplier", OleDbType.Double).Value = _laborMultiplier;
            Command.Parameters.Add("@MaterialMultiplier", OleDbType.Double).Value = _materialMultiplier;
            Command.Parameters.Add("@LaborType", OleDbType.Integer).Value = (int)_laborType;
            Command.Parameters.Add("@LaborRate", OleDbType.Double).Value = _laborRate;
            Command.Parameters.Add("@Status", OleDbType.Integer).Value = (int)_jobStatus;
            Command.Parameters.Add("@Amount", OleDbType.Double).Value = _amount;
            Command.Parameters.Add("@AmountMaterial", OleDbType.Double).Value = _amountMaterial;
            Command.Parameters.Add("@AmountLabor", OleDbType.Double).Value = _amountLabor;
            Command.Parameters.Add("@AmountFixPrice", OleDbType.Double).Value = _amountFixPrice;
            Command.Parameters.Add("@IsFixPrice", OleDbType.Boolean).Value = _isFixPrice;
            // A null Username is stored as DBNull, while an empty string is stored as it is.
            Command.Parameters.AddWithValue("@Username", (object)Username ?? DBNull.Value);
            Command.ExecuteNonQuery();

            sb.Length = 0;
            // The new row's Id is taken as the largest Id in the Job table right after the insert.
            // If nothing is read, Id keeps its old value.
            sb.Append("Select max(Id) from Job as LastId ");
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;


            OleDbDataReader reader = Command.ExecuteReader();
            if (reader.HasRows)
            {
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0)) _id = reader.GetInt32(0);
                }
            }
            reader.Close();
            SetDBState(false);

            return _id;
        }

        /// <summary>
        /// Recomputes the material, labor, fixed-price and total amounts from the job's records and
        /// saves them with UpdateJob, without changing the status. The job must already be saved.
        /// </summary>
        public void CalculateAmountNumbers()
        {
            if (_id == 0) throw new AccountingException("You must save job in database, before you change a status");

            JobCuts jobCuts = new JobCuts();
            jobCuts.JobId = _id;
            // These loaders are given only the JobId and are not given this Job's Command.
            JobCutsCollection jcc = jobCuts.LoadJobCutses(null);

            JobLabor jobLabor = new JobLabor();
            jobLabor.JobId = _id;
            JobLaborCollection jlc = jobLabor.LoadJobLabors();

            JobFixPrice jobFixPrice = new JobFixPrice();
            jobFixPrice.JobId = _id;
            JobFixPriceCollection fpc = jobFixPrice.LoadJobFixPrices();

            double materialCost = 0;
            double laborCost = 0;
            double fixCost = 0;
            double amount = 0;

            foreach (JobCuts jc in jcc)
            {
                jc.LoadCuts();
                // A cut with no material (material Id 0) counts as price 0 here instead of failing
                // as it does in Close.
                if (jc.TheMaterialCuts.Id == 0)
                {
                    jc.TheMaterialCuts.Price = 0;
                }
                // For example, cuts with material prices 10 and 20 and a multiplier of 1.5 give a
                // material cost of 45.
                materialCost += jc.TheMaterialCuts.Price * _materialMultiplier;
            }

            // ByCar sums the Price of each labor record. Every other labor type sums Hours
            // instead.
            double laborAmount = 0, timeAmount = 0;

            foreach (JobLabor jl in jlc)
            {
                if (_laborType == LaborType.ByCar) laborAmount += jl.Price;
                else timeAmount += jl.Hours;
            }

            // FlagTime turns hours into money, for example 2 + 3 hours at a rate of 40 gives 200.
            // Labor types other than ByCar and FlagTime leave the labor amount at 0.
            if (_laborType == LaborType.FlagTime) laborAmount = timeAmount * _laborRate;

            laborCost = _laborMultiplier * laborAmount;

            foreach (JobFixPrice fp in fpc)
            {
                fixCost = fixCost + fp.Price;
            }

            // In fixed-price mode the total is the sum of the fixed-price records alone, although
            // the material and labor figures are still computed and stored. Otherwise, 45 material
            // plus 220 labor gives a total of 265.
            if (_isFixPrice) amount = fixCost;
            else amount = materialCost + laborCost;

            _amountMaterial = materialCost;
            _amountLabor = laborCost;
            _amountFixPrice = fixCost;
            _amount = amount;

            // UpdateJob writes every field, so any unsaved property edits are saved along with the
            // amounts.
            UpdateJob();
        }

        /// <summary>
        /// Checks that the job can be closed, computes the amounts the same way as
        /// CalculateAmountNumbers, sets the status to Close and saves. Every check runs before any
        /// field changes, so a refused close leaves the instance as it was.
        /// </summary>
        public void Close()
        {
            if (_id == 0) throw new AccountingException("Job is not saved.");

            JobCuts jobCuts = new JobCuts();
            jobCuts.JobId = _id;
            JobCutsCollection jcc = jobCuts.LoadJobCutses(null);

            JobLabor jobLabor = new JobLabor();
            jobLabor.JobId = _id;
            JobLaborCollection jlc = jobLabor.LoadJobLabors();

            JobFixPrice jobFixPrice = new JobFixPrice();
            jobFixPrice.JobId = _id;
            JobFixPriceCollection fpc = jobFixPrice.LoadJobFixPrices();

            // A job with no cut records cannot be closed, whatever its labor or fixed prices are.
            if (jcc.Count == 0)
            {
                throw new AccountingException("Unable to close the job. The job has no cuts.");
            }

            // Fixed-price mode needs at least one fixed-price record, or the total would be 0.
            if (_isFixPrice && fpc.Count == 0)
            {
                throw new AccountingException("Unable to close the job. Fixed price mode is selected but price factors are not specified.");
            }

            double materialCost = 0;
            double laborCost = 0;
            double fixCost = 0;
            double amount = 0;

            foreach (JobCuts jc in jcc)
            {
                jc.LoadCuts();
                // Unlike CalculateAmountNumbers, a cut without material stops the close instead of
                // being priced at 0.
                if (jc.TheMaterialCuts.Id == 0)
                {
                    throw new AccountingException("Unable to save the job. Please, make sure that material was specified for all cuts.");
                }
                materialCost += jc.TheMaterialCuts.Price * _materialMultiplier;
            }

            double laborAmount = 0, timeAmumount = 0;

            foreach (JobLabor jl in jlc)
            {
                if (_laborType == LaborType.ByCar) laborAmount += jl.Price;
                else timeAmumount += jl.Hours;
            }

            if (_laborType == LaborType.FlagTime) laborAmount = timeAmumount * _laborRate;

            laborCost = _laborMultiplier * laborAmount;

            foreach (JobFixPrice fp in fpc)
            {
                fixCost = fixCost + fp.Price;
            }

            if (_isFixPrice) amount = fixCost;
            else amount = materialCost + laborCost;

            // After this point the Amount property starts returning the stored total instead of 0.
            _jobStatus = JobStatus.Close;
            _amountMaterial = materialCost;
            _amountLabor = laborCost;
            _amountFixPrice = fixCost;
            _amount = amount;

            UpdateJob();
        }

        /// <summary>
        /// Undoes the job's cuts in one transaction. It returns each cut's length to its inventory
        /// row, deletes the MaterialCuts and JobCuts rows and releases the cut log. The job,
        /// vehicle, labor and fixed-price rows stay in place.
        /// </summary>
        public void UndoCuts()
        {
            SetDBState(true);
            StartTransaction();
            try
            {

            Dictionary<string, double> inventoryCutsMap = new Dictionary<string, double>();

            Command.Parameters.Clear();
            // This must run before the deletes below, because it reaches the inventory through the
            // MaterialCuts and JobCuts rows being removed. Inventory rows marked Infinite are left
            // as they are. A stock length of 100 with a 30-long cut becomes 130.
            Command.CommandText = "update ((MaterialInventory inner join MaterialCuts mc " +
                    "on mc.InventoryId = MaterialInventory.Id) " +
                    "inner join JobCuts jc on jc.Id = mc.JobCutsId ) " +
                     "set MaterialInventory.StockLength =  " +
                     "MaterialInventory.StockLength + mc.Length " +
                     "where jc.JobId = ? and MaterialInventory.Infinite = FALSE";
            Command.Parameters.AddWithValue("@JobId", _id);
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            // MaterialCuts go first because they are found through their JobCuts rows. Deleting
            // JobCuts first would leave them unmatched.
            Command.CommandText = "delete from MaterialCuts where JobCutsId in (select Id from JobCuts where JobId=?);";
            Command.Parameters.AddWithValue("@JobId", _id);
            Command.ExecuteNonQuery();

            Command.Parameters.Clear();
            Command.CommandText = "delete from JobCuts where JobId=?";
            Command.Parameters.AddWithValue("@JobId", _id);
            Command.ExecuteNonQuery();

            AccountingOLEController cutOLEController = new AccountingOLEController(null, null);
            // Runs inside the try block, so a failure here also rolls back the restock and the
            // deletes.
            cutOLEController.ReleaseJobCutsInCutlog(_id, null);

            CommitDB();
            }
            catch
            {
                RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
        }

        /// <summary>
        /// Writes every field except ProjectId back to the row with the current Id. Parameter order
        /// follows the placeholders, with Id last for the WHERE clause.
        /// </summary>
        public void UpdateJob()
        {
            SetDBState(true);

            StringBuilder sb = new StringBuilder();
            sb.Append("update Job set Title=?, Description=?, LaborMultiplier=?, MaterialMultiplier=?, " +
                          "LaborType=?, LaborRate=?, Status=?, Amount=?, AmountMaterial=?, AmountLabor=?, AmountFixPrice=?, IsFixPrice=?,Username=? "); //增加username
            sb.Append("Where Id=?");
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;

            Command.Parameters.Clear();
            Command.Parameters.Add("@Title", OleDbType.VarChar, 255).Value = _title;
            Command.Parameters.Add("@Description", OleDbType.VarChar, 255).Value = _description;
            Command.Parameters.Add("@LaborMultiplier", OleDbType.Double).Value = _laborMultiplier;
            Command.Parameters.Add("@MaterialMultiplier", OleDbType.Double).Value = _materialMultiplier;
            Command.Parameters.Add("@LaborType", OleDbType.Integer).Value = (int)_laborType;
            Command.Parameters.Add("@LaborRate", OleDbType.Double).Value = _laborRate;
            Command.Parameters.Add("@Status", OleDbType.Integer).Value = (int)_jobStatus;
            Command.Parameters.Add("@Amount", OleDbType.Double).Value = _amount;
            Command.Parameters.Add("@AmountMaterial", OleDbType.Double).Value = _amountMaterial;
            Command.Parameters.Add("@AmountLabor", OleDbType.Double).Value = _amountLabor;
            Command.Parameters.Add("@AmountFixPrice", OleDbType.Double).Value = _amountFixPrice;
            Command.Parameters.Add("@IsFixPrice", OleDbType.Boolean).Value = _isFixPrice;

            // Null and empty usernames are both stored as DBNull here.
            if (String.IsNullOrEmpty(Username))
            {
                Command.Parameters.AddWithValue("@username", DBNull.Value);
            }
            else
            {
                Command.Parameters.AddWithValue("@username", Username);
            }

            // Added last because Id fills the final '?' in the WHERE clause.
            Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

            Command.ExecuteNonQuery();

            SetDBState(false);
        }

        /// <summary>
        /// Changes only ProjectId for the current Id; UpdateJob never writes that column.
        /// </summary>
        public void UpdateProectId()
        {
            SetDBState(true);

            Command.CommandText = "update Job set ProjectId = ? where Id = ?";
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@ProjectId", OleDbType.Integer).Value = ProjectId;
            Command.Parameters.Add("@Id", OleDbType.Integer).Value = Id;

            Command.ExecuteNonQuery();
            Command.Parameters.Clear();

            SetDBState(false);
        }

        /// <summary>
        /// Returns an adapter whose select command is this instance's Command, set up to read the
        /// current Id's row. The caller fills it.
        /// </summary>
        public OleDbDataAdapter JobAdapter()
        {
            SetDBState(true);

            //ID is the first, then the other parameters are selected.
            StringBuilder sb = new StringBuilder();
            sb.Append("Select Id, ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, " +
                "LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice ");
            sb.Append("From Job ");
            sb.Append("Where Id=?");
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

            // The adapter holds this same Command object. Any later method on this Job that
            // rewrites the command text or parameters changes what the adapter selects.
            OleDbDataAdapter da = new OleDbDataAdapter(Command);
            SetDBState(false);

            return da;
        }

        /// <summary>
        /// Loads the status-0 job with the highest Id. If there is no such job, every field keeps
        /// its previous value.
        /// </summary>
        public void LoadLastJob()
        {
            SetDBState(true);

            StringBuilder sb = new StringBuilder();
            sb.Append("Select TOP 1 Id, ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, " +
                "LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice ");
            sb.Append("From Job WHERE Status=0 ");
            sb.Append("ORDER BY Id DESC");

            //ID is the first, then the other parameters are selected.
            Command.CommandText = sb.ToString();
            Command.CommandType = CommandType.Text;
            Command.Parameters.Clear();
            Command.Parameters.Add("@Id", OleDbType.Integer).Value = _id;

            OleDbDataReader reader = Command.ExecuteReader();
            if (reader.HasRows)
            {
                if (reader.Read())
                {
                    _id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) _projectId = reader.GetInt32(1);
                    if (!reader.IsDBNull(2)) _title = reader.GetString(2);
                    if (!reader.IsDBNull(3)) _description = reader.GetString(3);
                    if (!reader.IsDBNull(4)) _laborMultiplier = reader.GetDouble(4);
                    // Unlike LoadJob, a stored material multiplier of zero is kept as zero here.
                    if (!reader.IsDBNull(5)) _materialMultiplier = reader.GetDouble(5);
                    if (!reader.IsDBNull(6))
                    {
                        int x = reader.GetInt32(6);
                        if (Enum.IsDefined(typeof(LaborType), x)) _laborType = (LaborType)x;
                    }
                    if (!reader.IsDBNull(7)) _laborRate = reader.GetDouble(7);
                    if (!reader.IsDBNull(8))
                    {
                        int status = reader.GetInt32(8);
                        if (Enum.IsDefined(typeof(JobStatus), status)) _jobStatus = (JobStatus)status;
                    }
                    if (!reader.IsDBNull(9)) _amount = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) _amountMaterial = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) _amountLabor = reader.GetDouble(11);
                    if (!reader.IsDBNull(12)) _amountFixPrice = reader.GetDouble(12);
                    if (!reader.IsDBNull(13)) _isFixPrice = reader.GetBoolean(13);
                }
            }

            reader.Close();
            SetDBState(false);
        }

        /// <summary>
        /// Revert all the labor, fixed-cost, cuts of the job.
        /// </summary>
        public void Revert()
        {
            // Removes the job and all its cuts, vehicle, labor and fixed-price rows in one
            // transaction, child tables before the Job row. Unlike UndoCuts, it does not return
            // cut lengths to inventory or release the cut log.
            SetDBState(true);
            StartTransaction();
            try
            {
                Command.Parameters.Clear();
                Command.CommandText = "delete from MaterialCuts where JobCutsId in (select Id from JobCuts where JobId=?);";
                Command.Parameters.AddWithValue("@JobId", _id);
                Command.ExecuteNonQuery();

                Command.Parameters.Clear();
                Command.CommandText = "delete from JobCuts where JobId=?";
                Command.Parameters.AddWithValue("@JobId", _id);
                Command.ExecuteNonQuery();

                Command.CommandText = "delete from JobVehicle where JobId=?;";
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("@JobId", Id);
                Command.ExecuteNonQuery();

                Command.CommandText = "delete from JobLabor where JobId=?;";
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("@JobId", Id);
                Command.ExecuteNonQuery();

                Command.CommandText = "delete from JobFixPrice where JobId=?;";
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("@JobId", Id);
                Command.ExecuteNonQuery();

                // The parameter name does not matter, because OLE DB binds the single '?' by
                // position.
                Command.CommandText = "delete from Job where Id=?;";
                Command.Parameters.Clear();
                Command.Parameters.AddWithValue("@JobId", Id);
                Command.ExecuteNonQuery();

                CommitDB();
            }
            catch
            {
                RollbackDB();
                throw;
            }
            finally
            {
                SetDBState(false);
            }
        }
        #endregion
    }

    /// <summary>
    /// Built straight from an open reader. It consumes every row but leaves closing the reader to
    /// the caller.
    /// </summary>
    public class JobCollection : List<Job>
    {
        public JobCollection(OleDbDataReader reader)
        {
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    Job job = new Job();
                    // Columns 0 to 13 are read by position, so any query passed in must list them
                    // in the order the LoadJobs queries use.
                    job.Id = reader.GetInt32(0);
                    if (!reader.IsDBNull(1)) job.ProjectId = reader.GetInt32(1);
                    if (!reader.IsDBNull(2)) job.Title = reader.GetString(2);
                    if (!reader.IsDBNull(3)) job.Description = reader.GetString(3);
                    if (!reader.IsDBNull(4)) job.LaborMultiplier = reader.GetDouble(4);
                    if (!reader.IsDBNull(5)) job.MaterialMultiplier = reader.GetDouble(5);
                    if (!reader.IsDBNull(6))
                    {
                        int laborType = reader.GetInt32(6);
                        if (Enum.IsDefined(typeof(LaborType), laborType)) job.TheLaborType = (LaborType)laborType;
                    }
                    if (!reader.IsDBNull(7)) job.LaborRate = reader.GetDouble(7);
                    if (!reader.IsDBNull(8))
                    {
                        int jobStatus = reader.GetInt32(8);
                        if (Enum.IsDefined(typeof(JobStatus), jobStatus)) job.Status = (JobStatus)jobStatus;
                    }
                    // Goes through the Amount setter, so the stored total is kept even though the
                    // getter hides it until the job is closed.
                    if (!reader.IsDBNull(9)) job.Amount = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) job.AmountMaterial = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) job.AmountLabor = reader.GetDouble(11);
                    if (!reader.IsDBNull(12)) job.AmountFixPrice = reader.GetDouble(12);
                    if (!reader.IsDBNull(13)) job.IsFixPrice = reader.GetBoolean(13);
                    // Username is read by column name, so the query must include a Username column
                    // or this lookup fails.
                    if (reader["Username"] != DBNull.Value)
                    {
                        job.Username = reader["Username"].ToString();
                    }
                    Add(job);
                }
            }
        }
    }
}
