/*
 * Reads and writes the accounting database (purchase orders, vendors, film types, inventory rolls,
 * and jobs with their cuts, labor and vehicle), and keeps two cut logs in step with it: rolls in
 * stock are copied to FD's cut log, and cuts booked into jobs are marked in, or released from, the
 * client cut log. Each method that touches a database opens its own connection. Each writing
 * method runs its statements through Scalar inside one transaction and commits at the end, so an
 * exception before Commit keeps none of its changes. New rows get their ids from SELECT @@IDENTITY
 * on the same connection right after the INSERT. Cut lengths arrive in inches: InsertMaterialCut
 * turns them into feet when it books material and lowers roll stock, and DeleteJob adds that stock
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Model.Accounting;
using static LANDAVEL.Client.Framework.LocalDataControllers.LocalDB;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// Accounting DB services shared by the programs
    /// </summary>
    public class AccountingService
    {
        /// <summary>
        /// Runs one statement in the given transaction and returns the first column of the first
        /// row, or null when no row comes back. The writing methods also use it for INSERT, UPDATE
        /// and DELETE and ignore the result. Values bind to the ? marks in the order given, since
        /// OleDb parameters are positional.
        /// </summary>
        private static object Scalar(OleDbConnection connection, OleDbTransaction transaction, string sql, params object[] values)
        {
            using (var command = Command(connection, transaction, sql, values))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Books the cuts made in FD with a roll chosen (Materials = the roll's inventory Id) into Accounting:
        /// each user's open job (a new project and job when there is none) gets the cuts and their material,
        /// and the cut lengths are taken from the rolls' stock.
        /// </summary>
        /// <returns>The jobs created or updated</returns>
        public List<JobInfo> SubmitCutsToAccounting(List<IDictionary<string, object>> cuts)
        {
            // Jobs touched in this call, one per user, so a user's later cuts go to the same job
            // without another lookup.
            var jobs = new List<JobInfo>();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var cut in cuts)
                {
                    int inventoryId;
                    // A cut without a roll id that parses as a number is skipped altogether: no
                    // job cut is written for it, and it is not marked in the cut log.
                    if (!cut.ContainsKey("Materials") || !int.TryParse(Convert.ToString(cut["Materials"]), out inventoryId))
                        continue;

                    // Cuts are grouped by this user name, compared exactly as stored.
                    string username = Convert.ToString(cut["Username"]);
                    var job = jobs.FirstOrDefault(j => j.Username == username);
                    if (job == null)
                    {
                        // The newest job of the user with Status 0 is reused. Only when there is
                        // none are a project and a job created, the job titled from this first
                        // cut.
                        object jobId = Scalar(connection, transaction, "SELECT TOP 1 Id FROM Job WHERE Username = ? AND Status = 0 ORDER BY Id DESC", username);
                        if (jobId == null)
                        {
                            Scalar(connection, transaction, "INSERT INTO Project (Created, Status, Total, Description) VALUES (?, 0, 0, ?)", DateTime.Now, "Cuts of " + username);
                            // @@IDENTITY is read right after the INSERT on the same connection,
                            // before another insert can change it.
                            int projectId = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                            Scalar(connection, transaction, "INSERT INTO Job (ProjectId, Title, Description, Status, Username) VALUES (?, ?, '', 0, ?)", projectId, Convert.ToString(cut["Title"]), username);
                            jobId = Scalar(connection, transaction, "SELECT @@IDENTITY");
                        }
                        job = new JobInfo(Convert.ToInt32(jobId), 0, Convert.ToString(cut["Title"]), string.Empty, username, LANDAVELJobStatus.New);
                        jobs.Add(job);
                    }

                    // The values follow the column list, and every one of these keys is read from
                    // the cut dictionary.
                    Scalar(connection, transaction, "INSERT INTO JobCuts (JobId, CutID, OrderID, VIN, Title, FDCode, [Timestamp], Width, Length, ThumbnailFile, Comments) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        job.Id, cut["CutID"], cut["OrderID"], cut["VIN"], cut["Title"], cut["FDCode"], cut["Timestamp"], cut["Width"], cut["Length"], cut["ThumbnailFile"], cut["Comments"]);
                    int jobCutsId = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                    // Only the thumbnail file name is kept on the in-memory cut, since that is all
                    // CommitJobCutsInCutlog passes on.
                    job.Cuts.Add(new CutInfo { ThumbnailFileName = Convert.ToString(cut["ThumbnailFile"]) });
                    // Length is in inches here. InsertMaterialCut books it in feet against the
                    // roll and lowers the roll's stock, e.g. 96 inches takes 8 feet.
                    InsertMaterialCut(connection, transaction, jobCutsId, inventoryId, Convert.ToDouble(cut["Length"], CultureInfo.InvariantCulture));
                }
                // The cut log is updated only after this commit, through its own controller, so it
                // is not part of this transaction.
                transaction.Commit();
            }
            foreach (var job in jobs)
                CommitJobCutsInCutlog(job);
            return jobs;
        }

        /// <summary>Marks the job's cuts taken in the client cut log (by their thumbnail file)</summary>
        private static void CommitJobCutsInCutlog(JobInfo job)
        {
            // Cuts with no thumbnail name are left out of the names passed on.
            new TalneVan.AccountingOLEController(null, null).CommitJobCutsInCutlog(job.Id, job.Cuts.Where(c => !string.IsNullOrEmpty(c.ThumbnailFileName)).Select(c => c.ThumbnailFileName).ToArray());
        }

        /// <summary>
        /// Stores film types (table FilmType) in one transaction; each gets its new ID.
        /// skipExisting: a type whose name is already there is left out (its ID is set to the stored one).
        /// </summary>
        public void InsertFilmTypes(FilmTypeInfo[] filmTypes, bool skipExisting)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var filmType in filmTypes)
                {
                    // With skipExisting false no lookup is made and every type is inserted, even
                    // one whose name is already stored.
                    object id = skipExisting ? Scalar(connection, transaction, "SELECT Id FROM FilmType WHERE Name = ?", filmType.TypeName) : null;
                    if (id == null)
                    {
                        Scalar(connection, transaction, "INSERT INTO FilmType (Name) VALUES (?)", filmType.TypeName);
                        id = Scalar(connection, transaction, "SELECT @@IDENTITY");
                    }
                    // Either the stored row's id or the new one, so each passed type carries its
                    // database id afterwards.
                    filmType.ID = Convert.ToInt32(id);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Hands the rolls in stock to FD's cut log (table Materials), where FD offers them for a cut
        /// </summary>
        public void SyncMaterialsToCutlog()
        {
            // Nothing happens when FD's cut log folder is not found or holds no cut log file.
            string cutlog = FDFolders.ObtainFDCutLogPath();
            if (cutlog == null || !File.Exists(Path.Combine(cutlog, FDFolders.CUTLOGFILENAME)))
                return;

            var rolls = new List<object[]>();
            // The rolls are read first, and the accounting connection is closed before the cut log
            // is opened. Only rolls that are not waste and still have stock, or are infinite, are
            // offered.
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var command = new OleDbCommand("SELECT Id, Name, LotPart, Width, StockLength FROM MaterialInventory WHERE IsWaste = False AND (StockLength > 0 OR Infinite = True)", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var roll = new object[5];
                    reader.GetValues(roll);
                    rolls.Add(roll);
                }
            }

            using (var connection = Open(Path.Combine(cutlog, FDFolders.CUTLOGFILENAME)))
            using (var transaction = connection.BeginTransaction())
            {
                // The Materials table of the cut log is replaced as a whole, so rolls used up or
                // removed since the last sync drop out. The delete and the inserts commit
                // together.
                Scalar(connection, transaction, "DELETE FROM Materials");
                foreach (var roll in rolls)
                    Scalar(connection, transaction, "INSERT INTO Materials (Id, Name, LotPart, Width, StockLength) VALUES (?, ?, ?, ?, ?)", roll);
                transaction.Commit();
            }
        }

        /// <summary>The vendors of the reference list, by name</summary>
        public List<Vendor> LoadVendors()
        {
            var vendors = new List<Vendor>();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var command = new OleDbCommand("SELECT Id, Name, Contact, Address, City, State, Zip, Fax FROM Vendor ORDER BY Name", connection))
            using (var reader = command.ExecuteReader())
            {
                // Text turns null columns into empty strings; Id is read directly and must not be
                // null.
                while (reader.Read())
                    vendors.Add(new Vendor { VendorID = reader.GetInt32(0), Name = Text(reader, 1), Contact = Text(reader, 2), Address = Text(reader, 3), City = Text(reader, 4), State = Text(reader, 5), Zip = Text(reader, 6), Fax = Text(reader, 7) });
            }
            return vendors;
        }

        /// <summary>The purchase order with its items and their lots (rolls)</summary>
        public PurchaseOrder LoadPurchaseOrder(int id)
        {
            var order = new PurchaseOrder();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            {
                using (var command = new OleDbCommand("SELECT Id, VendorId, DateCreated, Amount, Status FROM PO WHERE Id = ?", connection))
                {
                    command.Parameters.AddWithValue("?", id);
                    using (var reader = command.ExecuteReader())
                    {
                        // An unknown id throws instead of returning an empty order.
                        if (!reader.Read())
                            throw new InvalidOperationException("Purchase order " + id + " does not exist.");
                        order.PurchaseOrderID = reader.GetInt32(0);
                        // Null columns get defaults: vendor 0, amount 0, status 0, and a creation
                        // date of now.
                        order.VendorID = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                        order.DateCreated = reader.IsDBNull(2) ? DateTime.Now : reader.GetDateTime(2);
                        order.Amount = reader.IsDBNull(3) ? 0 : reader.GetDouble(3);
                        order.Status = reader.IsDBNull(4) ? 0 : reader.GetInt32(4);
                    }
                }
                // Number returns 0 for null, so a missing quantity, size, cut width or price comes
                // back as 0.
                using (var command = new OleDbCommand("SELECT Id, Name, FactoryPart, Description, Quantity, Length, Width, Cut1, Cut2, Cut3, Cut4, PriceRoll, PriceFoot, Infinite, Amount FROM POItem WHERE POId = ? ORDER BY Id", connection))
                {
                    command.Parameters.AddWithValue("?", id);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            order.OrderItems.Add(new PurchaseOrderItem
                            {
                                PurchaseOrderItemID = reader.GetInt32(0), Name = Text(reader, 1), FactoryPart = Text(reader, 2), Description = Text(reader, 3),
                                Quantity = Convert.ToInt32(Number(reader, 4)), Length = Convert.ToInt32(Number(reader, 5)), Width = Convert.ToInt32(Number(reader, 6)),
                                Cuts = new[] { Convert.ToInt32(Number(reader, 7)), Convert.ToInt32(Number(reader, 8)), Convert.ToInt32(Number(reader, 9)), Convert.ToInt32(Number(reader, 10)) },
                                PriceRoll = Number(reader, 11), PriceFoot = Number(reader, 12), Infinite = !reader.IsDBNull(13) && reader.GetBoolean(13), Amount = Number(reader, 14)
                            });
                        }
                    }
                }
                using (var command = new OleDbCommand("SELECT Id, POItemId, LotPart, LotPartN, Returned FROM POLot WHERE POId = ? ORDER BY Id", connection))
                {
                    command.Parameters.AddWithValue("?", id);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each lot is attached to the item whose id it holds. A lot whose item
                            // is not among this order's items is dropped.
                            var item = order.OrderItems.Find(i => i.PurchaseOrderItemID == reader.GetInt32(1));
                            if (item != null)
                                item.Lots.Add(new PurchaseOrderLot { PurchaseOrderLotID = reader.GetInt32(0), PurchaseOrderItemID = item.PurchaseOrderItemID, PurchaseOrderID = id, LotPart = Text(reader, 2), LotPartN = Convert.ToInt32(Number(reader, 3)), IsReturned = !reader.IsDBNull(4) && reader.GetBoolean(4) });
                        }
                    }
                }
            }
            return order;
        }

        /// <summary>
        /// Saves the purchase order (a new one gets its Id), its items (amount = rolls * price; a roll not cut into
        /// widths is one cut of its whole width) and the lot # of its rolls. An ordered PO has no rolls; a received one
        /// has one per roll ordered. Rolls of one item given the same lot # are numbered (LotPartN). The order's lots
        /// then hold the ids and the Returned flags of the database.
        /// </summary>
        public void UpdatePurchaseOrder(PurchaseOrder order)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                // Amounts are recomputed from the items before anything is saved, e.g. 3 rolls at
                // 120.0 give the item 360.0, which is added into the order total.
                order.Amount = 0;
                foreach (var item in order.OrderItems)
                {
                    item.Amount = item.Quantity * item.PriceRoll;
                    order.Amount += item.Amount;
                }
                // An id of 0 marks a new order. Its id comes from @@IDENTITY before the items are
                // written, since they need it as POId.
                if (order.PurchaseOrderID == 0)
                {
                    Scalar(connection, transaction, "INSERT INTO PO (VendorId, DateCreated, Amount, Status) VALUES (?, ?, ?, ?)", order.VendorID, order.DateCreated, order.Amount, order.Status);
                    order.PurchaseOrderID = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                }
                else
                    Scalar(connection, transaction, "UPDATE PO SET VendorId = ?, DateCreated = ?, Amount = ?, Status = ? WHERE Id = ?", order.VendorID, order.DateCreated, order.Amount, order.Status, order.PurchaseOrderID);

                foreach (var item in order.OrderItems)
                {
                    // An item with no positive cut width is stored as one cut of its full width,
                    // e.g. width 60 with cuts 0,0,0,0 becomes 60,0,0,0.
                    if (item.Cuts.All(c => c <= 0))
                        item.Cuts = new[] { item.Width, 0, 0, 0 };
                    var values = new object[] { item.Name, item.FactoryPart, item.Description, item.Quantity, item.Length, item.Width, item.Cuts[0], item.Cuts[1], item.Cuts[2], item.Cuts[3], item.PriceRoll, item.PriceFoot, item.Infinite, item.Amount };
                    if (item.PurchaseOrderItemID == 0)
                    {
                        // The POId is appended last to match the final ? of the INSERT; the UPDATE
                        // appends the item id for its WHERE instead.
                        Scalar(connection, transaction, "INSERT INTO POItem (Name, FactoryPart, Description, Quantity, Length, Width, Cut1, Cut2, Cut3, Cut4, PriceRoll, PriceFoot, Infinite, Amount, POId) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values.Concat(new object[] { order.PurchaseOrderID }).ToArray());
                        item.PurchaseOrderItemID = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                    }
                    else
                        Scalar(connection, transaction, "UPDATE POItem SET Name = ?, FactoryPart = ?, Description = ?, Quantity = ?, Length = ?, Width = ?, Cut1 = ?, Cut2 = ?, Cut3 = ?, Cut4 = ?, PriceRoll = ?, PriceFoot = ?, Infinite = ?, Amount = ? WHERE Id = ?", values.Concat(new object[] { item.PurchaseOrderItemID }).ToArray());

                    // Status 0 counts as ordered: the item's lots are removed from the database
                    // and from the item, and the loop moves on to the next item.
                    if (order.Status == 0) // ordered
                    {
                        Scalar(connection, transaction, "DELETE FROM POLot WHERE POItemId = ?", item.PurchaseOrderItemID);
                        item.Lots.Clear();
                        continue;
                    }
                    // For any other status, blank lots are added until there is one per roll
                    // ordered. Lots beyond the quantity are kept as they are.
                    while (item.Lots.Count < item.Quantity)
                        item.Lots.Add(new PurchaseOrderLot { PurchaseOrderID = order.PurchaseOrderID, PurchaseOrderItemID = item.PurchaseOrderItemID, LotPart = string.Empty });
                    foreach (var lot in item.Lots)
                    {
                        // Rolls sharing a nonempty lot # are numbered from 1 in list order and the
                        // rest get 0. Lots A, A, B give 1, 2, 0, and an empty lot # gets 0.
                        var same = item.Lots.Where(l => !string.IsNullOrEmpty(l.LotPart) && l.LotPart == lot.LotPart).ToList();
                        lot.LotPartN = same.Count > 1 ? same.IndexOf(lot) + 1 : 0;
                        if (lot.PurchaseOrderLotID == 0)
                        {
                            Scalar(connection, transaction, "INSERT INTO POLot (POId, POItemId, LotPart, Quantity, LotPartN) VALUES (?, ?, ?, 1, ?)", order.PurchaseOrderID, item.PurchaseOrderItemID, lot.LotPart ?? string.Empty, lot.LotPartN);
                            lot.PurchaseOrderLotID = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                        }
                        else
                            Scalar(connection, transaction, "UPDATE POLot SET LotPart = ?, LotPartN = ? WHERE Id = ?", lot.LotPart ?? string.Empty, lot.LotPartN, lot.PurchaseOrderLotID);
                        // Returned is not written here, so it is read back from the row and the
                        // lot shows the stored flag.
                        lot.IsReturned = Convert.ToBoolean(Scalar(connection, transaction, "SELECT Returned FROM POLot WHERE Id = ?", lot.PurchaseOrderLotID));
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Deletes the purchase order items with their lots; their orders' amounts follow</summary>
        public void DeletePurchaseOrderItems(int[] itemIds)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (int id in itemIds)
                {
                    // The order id is read before the item is deleted, so the order's total can
                    // then be summed from its remaining items.
                    object poId = Scalar(connection, transaction, "SELECT POId FROM POItem WHERE Id = ?", id);
                    // Lots are deleted before their item.
                    Scalar(connection, transaction, "DELETE FROM POLot WHERE POItemId = ?", id);
                    Scalar(connection, transaction, "DELETE FROM POItem WHERE Id = ?", id);
                    if (poId != null)
                    {
                        object sum = Scalar(connection, transaction, "SELECT Sum(Amount) FROM POItem WHERE POId = ?", poId);
                        // Sum over no remaining items gives null, which is stored as 0.
                        Scalar(connection, transaction, "UPDATE PO SET Amount = ? WHERE Id = ?", sum == null || sum is DBNull ? (object)0 : sum, poId);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Deletes the lots (received rolls) of purchase orders</summary>
        public void DeletePurchaseOrderLots(int[] lotIds)
        {
            Delete("POLot", lotIds);
        }

        /// <summary>Deletes rolls from the material inventory</summary>
        public void DeleteMaterialInventory(int[] ids)
        {
            Delete("MaterialInventory", ids);
        }

        /// <summary>The jobs of a project (username: only that user's; null: all), with their labor, fixed prices, cuts and costs</summary>
        public List<JobInfo> LoadJobs(int projectId, string username)
        {
            var jobs = new List<JobInfo>();
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            {
                // The user filter adds a second ? only when a user is given, and its value is
                // bound after the project id to match.
                using (var command = new OleDbCommand("SELECT Id, ProjectId, Title, Description, Username, Status, LaborType, LaborRate, LaborMultiplier, MaterialMultiplier FROM Job WHERE ProjectId = ?" + (username == null ? "" : " AND Username = ?") + " ORDER BY Id", connection))
                {
                    command.Parameters.AddWithValue("?", projectId);
                    if (username != null) command.Parameters.AddWithValue("?", username);
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            jobs.Add(new JobInfo(reader.GetInt32(0), Convert.ToInt32(Number(reader, 1)), Text(reader, 2), Text(reader, 3), Text(reader, 4), (LANDAVELJobStatus)Convert.ToInt32(Number(reader, 5)))
                            {
                                // A multiplier stored as 0 or null reads as 1, so it does not zero
                                // the job's costs.
                                LaborType = Convert.ToInt32(Number(reader, 6)), LaborRate = Number(reader, 7),
                                LaborMultiplier = Number(reader, 8) == 0 ? 1 : Number(reader, 8), MaterialMultiplier = Number(reader, 9) == 0 ? 1 : Number(reader, 9), IsSaved = true
                            });
                }
                foreach (var job in jobs)
                {
                    // Labor rows and fixed-price rows both land in job.Labor. Fixed-price rows are
                    // marked IsRevenue and carry their LaborName as both Name and VehicleFilter,
                    // which UpdateJob writes back to JobFixPrice.
                    using (var command = new OleDbCommand("SELECT Name, Hours, Price, Description FROM JobLabor WHERE JobId = ? ORDER BY Id", connection))
                    {
                        command.Parameters.AddWithValue("?", job.Id);
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                job.Labor.Add(new LaborInfo { Name = Text(reader, 0), Hours = Number(reader, 1), Price = Number(reader, 2), Description = Text(reader, 3) });
                    }
                    using (var command = new OleDbCommand("SELECT LaborName, FilmType, Price FROM JobFixPrice WHERE JobId = ? ORDER BY Id", connection))
                    {
                        command.Parameters.AddWithValue("?", job.Id);
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                job.Labor.Add(new LaborInfo { Name = Text(reader, 0), VehicleFilter = Text(reader, 0), FilmType = Text(reader, 1), Price = Number(reader, 2), IsRevenue = true });
                    }
                    // The LEFT JOIN keeps cuts with no material row. For those the roll columns
                    // are null and Material is not set.
                    using (var command = new OleDbCommand("SELECT jc.Id, jc.CutID, jc.FDCode, jc.Title, jc.Width, jc.Length, jc.VIN, jc.ThumbnailFile, m.InventoryId, m.Name, m.FactoryPart, m.PriceFoot FROM JobCuts jc LEFT JOIN MaterialCuts m ON m.JobCutsId = jc.Id WHERE jc.JobId = ? ORDER BY jc.Id", connection))
                    {
                        command.Parameters.AddWithValue("?", job.Id);
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                            {
                                var cut = new CutInfo(Convert.ToInt32(Number(reader, 1)), Text(reader, 2), Text(reader, 3), Number(reader, 4), Number(reader, 5), false, Text(reader, 7)) { JobCutID = reader.GetInt32(0), VIN = Text(reader, 6) };
                                if (!reader.IsDBNull(8))
                                    cut.Material = new MaterialInfo { Id = Convert.ToInt32(Number(reader, 8)), Name = Text(reader, 9), FactoryPart = Text(reader, 10), PriceFoot = Number(reader, 11) };
                                job.Cuts.Add(cut);
                            }
                    }
                    // Only the first vehicle row is read; with none, Vehicle is not set here.
                    using (var command = new OleDbCommand("SELECT Make, Model, [Year], Vin, Stock, Color FROM JobVehicle WHERE JobId = ?", connection))
                    {
                        command.Parameters.AddWithValue("?", job.Id);
                        using (var reader = command.ExecuteReader())
                            if (reader.Read())
                                job.Vehicle = new VehicleEntity { JobId = job.Id, Make = new MakeInfo { Name = Text(reader, 0) }, Model = new ModelInfo { Name = Text(reader, 1) },
                                    Year = Convert.ToInt32(Number(reader, 2)), Vin = Text(reader, 3), Stock = Text(reader, 4), Color = Text(reader, 5) };
                    }
                    // Costs are recalculated once the job's labor, fixed prices, cuts and vehicle
                    // are loaded.
                    Helpers.AccountingHelper.RecalculateCostsWithinJob(job);
                }
            }
            return jobs;
        }

        /// <summary>A new job of the user (null: of nobody in particular), not yet stored: open, with the user's price factors to come</summary>
        public JobInfo InitJob(string username)
        {
            // Id and ProjectId of 0 make UpdateJob insert both a project and the job on the first
            // save. Both multipliers start at 1.
            return new JobInfo(0, 0, string.Empty, string.Empty, username, LANDAVELJobStatus.Open) { Vehicle = new VehicleEntity(), LaborMultiplier = 1, MaterialMultiplier = 1,
                Project = new ProjectInfo { Status = LANDAVELProjectStatus.NEW, CreatedAt = DateTime.Now } };
        }

        /// <summary>The open job (of the user; null: anyone's) holding a cut of that VIN, the latest; null when there is none</summary>
        public JobInfo GetJobByVIN(string vin, string username)
        {
            if (string.IsNullOrEmpty(vin))
                return null;
            int projectId;
            int jobId;
            // Only jobs with Status 0 that hold a cut of the VIN match, newest job id first, and
            // the first row decides.
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var command = new OleDbCommand("SELECT j.Id, j.ProjectId FROM Job j INNER JOIN JobCuts jc ON jc.JobId = j.Id WHERE jc.VIN = ? AND j.Status = 0" + (username == null ? "" : " AND j.Username = ?") + " ORDER BY j.Id DESC", connection))
            {
                command.Parameters.AddWithValue("?", vin);
                if (username != null) command.Parameters.AddWithValue("?", username);
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    jobId = reader.GetInt32(0);
                    projectId = Convert.ToInt32(Number(reader, 1));
                }
            }
            // The job is loaded with all jobs of its project and picked by id, so it comes back
            // with its labor, cuts, vehicle and costs.
            JobInfo job = LoadJobs(projectId, null).First(j => j.Id == jobId);
            // A job without a stored vehicle gets one that holds just the VIN searched for.
            if (job.Vehicle == null)
                job.Vehicle = new VehicleEntity { Vin = vin, JobId = jobId };
            job.Project = new ProjectInfo { Id = projectId };
            return job;
        }

        /// <summary>The cuts of the client cut log not taken into a job yet (of the user, null: anyone's; of these VINs, null: any), newest first;
        /// materialId: the roll they are cut from, null: the roll FD recorded (Materials) if any</summary>
        public List<CutInfo> LoadAvailableCuts(string username, string[] vins, int? materialId)
        {
            var cuts = new List<CutInfo>();
            // With no client cut log file there are no cuts to offer, and an empty list comes
            // back.
            if (!File.Exists(LANDAVELClientFolders.CutlogDBFullFileName))
                return cuts;
            // JobID IS NULL selects cuts not yet taken into a job. One ? is added per VIN, and the
            // values are bound below in the same order: user first, then the VINs.
            string sql = "SELECT CutID, FDCode, Title, Width, Length, ThumbnailFile, VIN, OrderID, [Timestamp], Username, Comments, Materials FROM Cuts WHERE JobID IS NULL" +
                (username == null ? "" : " AND Username = ?") + (vins == null ? "" : " AND VIN IN (" + string.Join(",", vins.Select(v => "?")) + ")") + " ORDER BY CutID DESC";
            using (var connection = Open(LANDAVELClientFolders.CutlogDBFullFileName))
            using (var command = new OleDbCommand(sql, connection))
            {
                if (username != null) command.Parameters.AddWithValue("?", username);
                // A null VIN list binds no VIN values, matching the SQL, which then has no IN
                // clause.
                foreach (string vin in vins ?? new string[0]) command.Parameters.AddWithValue("?", vin);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        int roll;
                        // A given materialId overrides the roll FD recorded for every cut. A
                        // Materials value that does not parse gives roll 0, and a null timestamp
                        // gives DateTime.MinValue.
                        cuts.Add(new CutInfo(reader.GetInt32(0), Text(reader, 1), Text(reader, 2), Number(reader, 3), Number(reader, 4), !reader.IsDBNull(5), Text(reader, 5))
                        {
                            VIN = Text(reader, 6), OrderId = Convert.ToInt32(Number(reader, 7)), TimeStamp = reader.IsDBNull(8) ? DateTime.MinValue : Convert.ToDateTime(reader.GetValue(8)),
                            Username = Text(reader, 9), Comments = Text(reader, 10),
                            Material = new MaterialInfo { Id = materialId ?? (int.TryParse(Text(reader, 11), out roll) ? roll : 0) }
                        });
                    }
            }
            return cuts;
        }

        /// <summary>Stores a job (a new one gets its Id) with its amounts, labor and fixed-price items (a job with any is a fixed-price job); cuts new to the job
        /// are added with the material of their roll, whose stock is reduced by the length cut, and marked taken in the cut log</summary>
        public void UpdateJob(JobInfo job)
        {
            // Costs are recalculated first, since the totals written below come from the job.
            Helpers.AccountingHelper.RecalculateCostsWithinJob(job);
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                // The value order matches the Job column list of both statements, and the UPDATE
                // appends the job id for its WHERE. IsFixPrice is stored as true whenever the
                // fixed-price revenue is above 0.
                var values = new object[] { job.ProjectId, job.Title ?? "", job.Description ?? "", job.LaborMultiplier, job.MaterialMultiplier, job.LaborType, job.LaborRate, (int)job.Status,
                    job.TotalCost, job.MaterialTotal, job.LaborTotal, job.TotalRevenue, job.TotalRevenue > 0, job.Username ?? "" };
                // A job with no project gets one from its Project, or from a new one dated now and
                // described by the job title. values[0] must then be replaced, since it was filled
                // with 0.
                if (job.ProjectId == 0)
                {
                    ProjectInfo project = job.Project ?? new ProjectInfo { CreatedAt = DateTime.Now, Description = job.Title };
                    Scalar(connection, transaction, "INSERT INTO Project (Created, Status, CustomerId, Total, Description) VALUES (?, ?, ?, 0, ?)", project.CreatedAt, (int)project.Status, project.CustomerId, string.IsNullOrEmpty(project.Description) ? job.Title ?? "" : project.Description);
                    job.ProjectId = project.Id = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                    values[0] = job.ProjectId;
                }
                else if (job.Project != null && job.Project.CustomerId != 0) // the customer chosen for the project of an open job
                    Scalar(connection, transaction, "UPDATE Project SET CustomerId = ? WHERE Id = ?", job.Project.CustomerId, job.ProjectId);
                if (job.Id == 0)
                {
                    Scalar(connection, transaction, "INSERT INTO Job (ProjectId, Title, Description, LaborMultiplier, MaterialMultiplier, LaborType, LaborRate, Status, Amount, AmountMaterial, AmountLabor, AmountFixPrice, IsFixPrice, Username) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values);
                    job.Id = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                }
                else
                    Scalar(connection, transaction, "UPDATE Job SET ProjectId = ?, Title = ?, Description = ?, LaborMultiplier = ?, MaterialMultiplier = ?, LaborType = ?, LaborRate = ?, Status = ?, Amount = ?, AmountMaterial = ?, AmountLabor = ?, AmountFixPrice = ?, IsFixPrice = ?, Username = ? WHERE Id = ?", values.Concat(new object[] { job.Id }).ToArray());
                // The vehicle row is replaced, not updated. A job with a null Vehicle keeps the
                // row it had.
                if (job.Vehicle != null)
                {
                    Scalar(connection, transaction, "DELETE FROM JobVehicle WHERE JobId = ?", job.Id);
                    Scalar(connection, transaction, "INSERT INTO JobVehicle (JobId, Make, Model, [Year], Vin, Stock, Color) VALUES (?, ?, ?, ?, ?, ?, ?)", job.Id,
                        job.Vehicle.Make == null ? "" : job.Vehicle.Make.Name ?? "", job.Vehicle.Model == null ? "" : job.Vehicle.Model.Name ?? "", job.Vehicle.Year, job.Vehicle.Vin ?? "", job.Vehicle.Stock ?? "", job.Vehicle.Color ?? "");
                }
                // Labor and fixed prices are deleted and written again from job.Labor, so entries
                // removed from the list also leave the database.
                Scalar(connection, transaction, "DELETE FROM JobLabor WHERE JobId = ?", job.Id);
                Scalar(connection, transaction, "DELETE FROM JobFixPrice WHERE JobId = ?", job.Id);
                // Only cuts with no JobCutID are inserted. Cuts already stored are neither changed
                // nor deleted here.
                foreach (var cut in job.Cuts.Where(c => c.JobCutID == 0))
                {
                    Scalar(connection, transaction, "INSERT INTO JobCuts (JobId, CutID, OrderID, VIN, Title, FDCode, [Timestamp], Width, Length, IsWaste, ThumbnailFile, Comments) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        job.Id, cut.CutID, cut.OrderId, cut.VIN ?? "", cut.Title ?? "", cut.FDCode ?? "", cut.TimeStamp, cut.Width, cut.Length, cut.IsWaste, cut.ThumbnailFileName ?? "", cut.Comments ?? "");
                    cut.JobCutID = Convert.ToInt32(Scalar(connection, transaction, "SELECT @@IDENTITY"));
                    // Material is booked only for cuts with a roll id, and job.LengthAddition is
                    // added to the cut's inches before they become feet, e.g. 60 plus 12 takes 6
                    // feet of stock.
                    if (cut.Material != null && cut.Material.Id != 0)
                        InsertMaterialCut(connection, transaction, cut.JobCutID, cut.Material.Id, cut.Length + job.LengthAddition);
                }
                // Revenue entries go to JobFixPrice under VehicleFilter, or Name when that is
                // null; all other entries go to JobLabor.
                foreach (var labor in job.Labor)
                    if (labor.IsRevenue)
                        Scalar(connection, transaction, "INSERT INTO JobFixPrice (JobId, LaborName, FilmType, Price) VALUES (?, ?, ?, ?)", job.Id, labor.VehicleFilter ?? labor.Name ?? "", labor.FilmType ?? "", labor.Price);
                    else
                        Scalar(connection, transaction, "INSERT INTO JobLabor (JobId, Name, Hours, Price, Description) VALUES (?, ?, ?, ?, ?)", job.Id, labor.Name ?? "", labor.Hours, labor.Price, labor.Description ?? "");
                transaction.Commit();
            }
            // The cut log is marked after the commit. IsSaved is set only when both have gone
            // through without an exception.
            CommitJobCutsInCutlog(job);
            job.IsSaved = true;
        }

        /// <summary>Deletes a job with its cuts, labor, fixed prices and vehicle; the material of its cuts goes back to the rolls, its cuts are free again in the cut log</summary>
        public void DeleteJob(int jobId)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                var returned = new List<object[]>();
                // The material of the job's cuts is summed per roll before the MaterialCuts rows
                // are deleted, e.g. cuts of 5 and 3 feet from roll 7 put 8 feet back on roll 7.
                // Each pair is stored as length first, then roll id, the order of the ? marks in
                // the UPDATE below.
                using (var command = Command(connection, transaction, "SELECT m.InventoryId, sum(m.Length) FROM MaterialCuts m INNER JOIN JobCuts jc ON m.JobCutsId = jc.Id WHERE jc.JobId = ? GROUP BY m.InventoryId", new object[] { jobId }))
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        returned.Add(new object[] { reader.GetValue(1), reader.GetValue(0) });
                foreach (var back in returned)
                    Scalar(connection, transaction, "UPDATE MaterialInventory SET StockLength = StockLength + ? WHERE Id = ?", back);
                // Material rows are found through the job's cut ids, so this must run before
                // JobCuts is emptied.
                Scalar(connection, transaction, "DELETE FROM MaterialCuts WHERE JobCutsId IN (SELECT Id FROM JobCuts WHERE JobId = ?)", jobId);
                foreach (string table in new[] { "JobCuts", "JobLabor", "JobFixPrice", "JobVehicle" })
                    Scalar(connection, transaction, "DELETE FROM " + table + " WHERE JobId = ?", jobId);
                Scalar(connection, transaction, "DELETE FROM Job WHERE Id = ?", jobId);
                transaction.Commit();
            }
            // The cuts are released in the cut log after the commit, outside the transaction.
            new TalneVan.CUTLogOLEController().ReleaseCutsFromJob(jobId);
        }

        /// <summary>The material of a job cut (length in inches) from its roll, whose stock is reduced by the length cut</summary>
        private static void InsertMaterialCut(OleDbConnection connection, OleDbTransaction transaction, int jobCutsId, int inventoryId, double length)
        {
            // the roll length is kept in feet, the cut length in inches
            double feet = length / 12.0;
            // INSERT ... SELECT copies the roll's name, part, lot, width and price per foot from
            // the inventory, and sets the price to price per foot times the feet cut. An id with
            // no inventory row inserts nothing, and the stock update below then changes no row.
            Scalar(connection, transaction, "INSERT INTO MaterialCuts (JobCutsId, InventoryId, Name, FactoryPart, Description, LotPart, Width, Length, PriceFoot, Price) " +
                "SELECT ?, Id, Name, FactoryPart, Description, LotPart, Width, ?, PriceFoot, PriceFoot * ? FROM MaterialInventory WHERE Id = ?", jobCutsId, feet, feet, inventoryId);
            // Stock is lowered by the same feet that were booked, e.g. 10 feet cut from a roll
            // with 150 leaves 140.
            Scalar(connection, transaction, "UPDATE MaterialInventory SET StockLength = StockLength - ? WHERE Id = ?", feet, inventoryId);
        }

        /// <summary>
        /// Used for lots and inventory rolls. Every id is deleted in one transaction, and an id
        /// with no row is passed over without an error.
        /// </summary>
        private static void Delete(string table, int[] ids)
        {
            using (var connection = Open(LANDAVELAccountingFolders.DBFullPath))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (int id in ids)
                    Scalar(connection, transaction, "DELETE FROM " + table + " WHERE Id = ?", id);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Null columns read as empty strings; everything else goes through Convert.ToString.
        /// </summary>
        private static string Text(OleDbDataReader reader, int i)
        {
            return reader.IsDBNull(i) ? string.Empty : Convert.ToString(reader.GetValue(i));
        }

        /// <summary>
        /// Null columns read as 0; other values are converted with the invariant culture.
        /// </summary>
        private static double Number(OleDbDataReader reader, int i)
        {
            return reader.IsDBNull(i) ? 0 : Convert.ToDouble(reader.GetValue(i), CultureInfo.InvariantCulture);
        }
    }
}
