/*
 * Checks the rules Accounting's jobs rest on, using the Project, POLot and Job classes on a fresh
 * Accounting DB. These are rollback of a failed multi-step delete, splitting a received roll into
 * inventory rows by cut width, returning and restocking it, and job amounts. Rows are written with
 * AccountingDb.Insert and Execute, whose ? placeholders take the trailing values, and the results
 * are read back with Scalar. Helpers seed each case, such as a 60" roll cut into 36" and 24" or a
 * job with two cuts and two labor rows.
 */
using System;
using System.Linq;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// The data rules the Accounting jobs stand on, through the first commit's classes (Job, POLot) on the tests'
	/// Accounting DB: transactions over a shared command, rolls put into / returned from the inventory, job amounts.
	/// </summary>
	[Collection("WinForms")]
	public class DataRulesTests
	{
		/// <summary>
		/// Converts the scalar to int. It serves row counts and also single integer columns such as
		/// Cut and Returned.
		/// </summary>
		private static int Count(string sql, params object[] values)
		{
			return Convert.ToInt32(AccountingDb.Scalar(sql, values));
		}

		[Fact]
		public void Transaction_RollsBackAllThatTheObjectsSharingTheCommandDid()
		{
			AccountingDb.Fresh();
			int projectId = AccountingDb.Insert("insert into Project (Created, Status, Description) values (?, 0, 'p')", DateTime.Now);
			ProjectListTests.AddJob(projectId, "cut1.jpg");
			// the fixed prices can no longer be read: the job's delete fails after the job row and its cuts went
			AccountingDb.Execute("alter table JobFixPrice rename to JobFixPriceGone");

			Project project = new Project { Id = projectId };
			// The renamed table makes the delete throw part-way through. IsTrans false shows the
			// transaction was ended, and every row counted afterwards proves the earlier deletions
			// were rolled back.
			Assert.ThrowsAny<Exception>(() => project.DeleteProject());
			Assert.False(project.IsTrans);

			Assert.Equal(1, Count("select count(*) from Project"));
			Assert.Equal(1, Count("select count(*) from Job"));
			Assert.Equal(1, Count("select count(*) from JobCuts"));
			Assert.Equal(1, Count("select count(*) from JobVehicle"));
		}

		/// <summary>A received PO: a 60" roll of 100 ft cut into 36" and 24", lot L7 (the 2nd part of it).</summary>
		private static int AddLot(out int poId)
		{
			poId = AccountingDb.Insert("insert into PO (VendorId, DateCreated, Status) values (1, ?, 1)", DateTime.Now);
			// One 60" roll of 100 ft is priced at 600 a roll and 6 a foot and cut into 36" and 24"
			// pieces.
			int itemId = AccountingDb.Insert("insert into POItem (POId, Name, FactoryPart, Description, Quantity, Length, Width, Cut1, Cut2, PriceRoll, PriceFoot, Infinite) " +
				"values (?, 'Film 20%', 'F20', 'tint', 1, 100, 60, 36, 24, 600, 6, 0)", poId);
			return AccountingDb.Insert("insert into POLot (POId, POItemId, LotPart, Quantity, Returned, LotPartN) values (?, ?, 'L7', 1, 0, 2)", poId, itemId);
		}

		[Fact]
		public void Inventory_PutTheRollsOfAClosedPO_ReturnAnUnusedRoll_AndPutItBack()
		{
			AccountingDb.Fresh();
			int poId;
			int lotId = AddLot(out poId);

			// Placing the lots gives one inventory row per cut width, each with LotPart "L7-2"
			// built from LotPart and LotPartN and at full length.
			foreach (POLot roll in new POLot { POId = poId }.LoadPOLots())
			{
				roll.PlaceToInventory();
			}
			Assert.Equal(2, Count("select count(*) from MaterialInventory where LotPart = 'L7-2' and StockLength = 100 and Length = 100"));
			// Prices are split by width share: 600 × 36/60 = 360 for the roll, and 6 × 24/60 = 2.4
			// a foot.
			Assert.Equal(360, Convert.ToDouble(AccountingDb.Scalar("select PriceRoll from MaterialInventory where Width = 36")), 6);
			Assert.Equal(2.4, Convert.ToDouble(AccountingDb.Scalar("select PriceFoot from MaterialInventory where Width = 24")), 6);
			Assert.Equal(new[] { 1, 2 }, new[] { 36, 24 }.Select(w => Count("select Cut from MaterialInventory where Width = ?", w)));

			POLot lot = new POLot { Id = lotId };
			lot.LoadPOLot();
			Assert.False(lot.Returned);
			Assert.Equal(60, lot.ThePOItem.Width);
			// CheckInventory holds while both rows are untouched. Removing them empties the
			// inventory, marks the lot returned and keeps its LotPart as "L7".
			Assert.True(lot.CheckInventory());
			lot.RemoveFromInventory();
			Assert.Equal(0, Count("select count(*) from MaterialInventory"));
			Assert.Equal("L7", AccountingDb.Scalar("select LotPart from POLot where Id = ?", lotId));

			lot = new POLot { Id = lotId };
			lot.LoadPOLot();
			Assert.True(lot.Returned);
			// Restocking needs three steps: clear Returned, place the rows again, then UpdatePOLot
			// so the stored Returned becomes 0.
			lot.Returned = false;
			lot.PlaceToInventory();
			lot.UpdatePOLot();
			Assert.Equal(2, Count("select count(*) from MaterialInventory where LotPart = 'L7-2'"));
			Assert.Equal(0, Count("select Returned from POLot where Id = ?", lotId));
		}

		[Fact]
		public void Inventory_ARollInUseCannotBeReturned()
		{
			AccountingDb.Fresh();
			int poId;
			int lotId = AddLot(out poId);
			POLot lot = new POLot { Id = lotId };
			lot.LoadPOLot();
			lot.PlaceToInventory();
			// A StockLength below Length marks the 36" piece as used, so after reloading,
			// CheckInventory refuses the return.
			AccountingDb.Execute("update MaterialInventory set StockLength = 80 where Width = 36");

			lot.LoadPOLot();
			Assert.False(lot.CheckInventory());
		}

		private static int AddJobWithCuts(bool flagTime, bool fixPrice)
		{
			// flagTime picks the LaborType passed in. Labor multiplier 1.5, material multiplier 2
			// and rate 40 feed the amounts asserted below.
			int jobId = AccountingDb.Insert("insert into Job (ProjectId, Title, LaborMultiplier, MaterialMultiplier, LaborType, LaborRate, Status, IsFixPrice) values (1, 'Ford', 1.5, 2, ?, 40, 0, ?)",
				flagTime ? 1 : 0, fixPrice);
			// Two cuts carry material prices 10 and 5. Each job also gets labor rows of 100 and 50
			// over 2 h and 1 h, plus a fixed price of 80.
			foreach (double price in new[] { 10.0, 5.0 })
			{
				int jobCutsId = AccountingDb.Insert("insert into JobCuts (JobId, Title, Width, Length) values (?, 'Ford', 24, 60)", jobId);
				AccountingDb.Execute("insert into MaterialCuts (JobCutsId, InventoryId, Length, Price) values (?, 1, 5, ?)", jobCutsId, price);
			}
			AccountingDb.Execute("insert into JobLabor (JobId, Name, Hours, Price) values (?, 'Sides', 2, 100)", jobId);
			AccountingDb.Execute("insert into JobLabor (JobId, Name, Hours, Price) values (?, 'Back', 1, 50)", jobId);
			AccountingDb.Execute("insert into JobFixPrice (JobId, LaborName, FilmType, Price) values (?, 'Sides', '20%', 80)", jobId);
			return jobId;
		}

		[Fact]
		public void JobAmounts_MaterialAndLaborWithTheirMultipliers_OrTheFixedPrice()
		{
			AccountingDb.Fresh();
			Job job = new Job { Id = AddJobWithCuts(false, false) };
			job.LoadJob();
			job.CalculateAmountNumbers();
			Assert.Equal(30, job.AmountMaterial);   // (10 + 5) * 2
			Assert.Equal(225, job.AmountLabor);     // (100 + 50) * 1.5
			Assert.Equal(80, job.AmountFixPrice);
			Assert.Equal(0, job.Amount);            // shown once the job is closed
			// The stored Amount is 30 + 225 = 255; without IsFixPrice the fixed price of 80 is not
			// used.
			Assert.Equal(255, Convert.ToDouble(AccountingDb.Scalar("select Amount from Job where Id = ?", job.Id)));

			job = new Job { Id = AddJobWithCuts(true, false) };
			job.LoadJob();
			// With the flag set, Close figures labor by hours, giving 180, and stores 30 + 180 =
			// 210 as the Amount. Reloading shows the closed status.
			job.Close();
			Assert.Equal(180, job.AmountLabor);     // (2 h + 1 h) * 40 * 1.5
			Assert.Equal(210, job.Amount);
			job = new Job { Id = job.Id };
			job.LoadJob();
			Assert.Equal(JobStatus.Close, job.Status);
			Assert.Equal("Closed", job.StatusName);

			job = new Job { Id = AddJobWithCuts(false, true) };
			job.LoadJob();
			job.Close();
			// With IsFixPrice set, the closed job's Amount is the fixed 80 instead of material
			// plus labor.
			Assert.Equal(80, job.Amount);
		}

		/// <summary>A job saved by quick accounting or the project window (AccountingService, AccountingHelper): its fixed price, else material + labor.</summary>
		[Fact]
		public void SavedJobAmount_IsItsFixedPrice_OrMaterialAndLabor()
		{
			AccountingDb.Fresh();
			int roll = AccountingDb.Insert("insert into MaterialInventory (Name, Length, Width, PriceFoot, StockLength) values ('Tint', 100, 24, 2, 100)");
			JobInfo job = new JobInfo { Title = "Ford", LaborType = (int)LaborType.ByCar };
			job.Cuts.Add(new CutInfo { Title = "Ford", Length = 60, Material = new MaterialInfo { Id = roll, PriceFoot = 2 } });
			job.Labor.Add(new LaborInfo { Name = "Sides", Price = 150 });
			job.Labor.Add(new LaborInfo { Name = "Sides", FilmType = "20%", Price = 400, IsRevenue = true });
			global::Accounting.Program.AccountingService.UpdateJob(job);
			// The revenue labor row with a film type makes the saved Amount its price, 400.
			Assert.Equal(400, Convert.ToDouble(AccountingDb.Scalar("select Amount from Job where Id = ?", job.Id)));

			// Removing the revenue row leaves material plus labor.
			job.Labor.RemoveAt(1);
			global::Accounting.Program.AccountingService.UpdateJob(job);
			Assert.Equal(160, Convert.ToDouble(AccountingDb.Scalar("select Amount from Job where Id = ?", job.Id)));   // 5 ft * 2 + 150
		}

		[Fact]
		public void JobClose_NeedsCutsWithTheirMaterial()
		{
			AccountingDb.Fresh();
			Job job = new Job { Id = AccountingDb.Insert("insert into Job (ProjectId, Title, Status) values (1, 'empty', 0)") };
			job.LoadJob();
			// Close refuses a job with no cuts. It also refuses a cut with no material rows, and
			// the job stays at status 0.
			Assert.Equal("Unable to close the job. The job has no cuts.", Assert.Throws<AccountingException>(() => job.Close()).Message);

			AccountingDb.Execute("insert into JobCuts (JobId, Title, Width, Length) values (?, 'no material', 24, 60)", job.Id);
			Assert.Throws<AccountingException>(() => job.Close());
			Assert.Equal(0, Count("select Status from Job where Id = ?", job.Id));
		}

		[Fact]
		public void UndoCuts_GivesTheLengthsBackToTheRolls()
		{
			AccountingDb.Fresh();
			AccountingDb.FreshCutlog();
			// The finite roll starts at 90. Two cuts of 4.5 return 9, giving 99. The Infinite roll
			// stays at 50.
			int roll = AccountingDb.Insert("insert into MaterialInventory (Name, Width, Length, StockLength, Infinite) values ('Film', 60, 100, 90, 0)");
			int endless = AccountingDb.Insert("insert into MaterialInventory (Name, Width, Length, StockLength, Infinite) values ('Vinyl', 60, 100, 50, 1)");
			int jobId = AccountingDb.Insert("insert into Job (ProjectId, Title, Status) values (1, 'Ford', 0)");
			foreach (int inventoryId in new[] { roll, roll, endless })
			{
				int jobCutsId = AccountingDb.Insert("insert into JobCuts (JobId, Title, ThumbnailFile) values (?, 'Ford', 'c.jpg')", jobId);
				AccountingDb.Execute("insert into MaterialCuts (JobCutsId, InventoryId, Length, Price) values (?, ?, 4.5, 9)", jobCutsId, inventoryId);
			}
			// The cut-log row tied to the job is expected to have its JobID cleared by UndoCuts,
			// so the cut can be picked again.
			AccountingDb.Execute(new Cuts(), "insert into Cuts (Title, ThumbnailFile, JobID) values ('Ford', 'c.jpg', ?)", jobId);

			// UndoCuts is expected to delete the job's JobCuts and MaterialCuts rows as well as
			// returning their lengths.
			new Job { Id = jobId }.UndoCuts();

			Assert.Equal(99, Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", roll)));
			Assert.Equal(50, Convert.ToDouble(AccountingDb.Scalar("select StockLength from MaterialInventory where Id = ?", endless)));
			Assert.Equal(0, Count("select count(*) from JobCuts"));
			Assert.Equal(0, Count("select count(*) from MaterialCuts"));
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar(new Cuts(), "select count(*) from Cuts where JobID is null")));
		}
	}
}
