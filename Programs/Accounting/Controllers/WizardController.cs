/*
 * Checks the Accounting DB for the setup wizard and returns its steps in the order company, labor,
 * inventory. Each check that finds nothing adds a message to its step, and Status compares the
 * number of messages with the number of checks. All queries run between one SetDBState(true) and a
 * SetDBState(false) in finally, which runs even when a query throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Accounting.ClassLibrary;
using Accounting.Model;
using LANDAVEL.Client.Config;

namespace Accounting.Controllers
{
	/// <summary>
	/// The steps of the setup wizard, checked on the Accounting DB: company (name, address, logo), labor prices,
	/// inventory. A step is Completed when nothing misses, Pending when all misses, NeedsAttention otherwise.
	/// </summary>
	public class WizardController : DB_Object
	{
		public WizardController()
		{
			this.FullPath = LANDAVELAccountingFolders.DBFullPath;
			this.Password = "<db-password>";
		}

		public List<WizardStep> GetSteps()
		{
			List<WizardStep> steps = new List<WizardStep>();
			this.SetDBState(true);
			try
			{
				WizardStep company = new WizardStep(WizardStepType.CompanySettings);
				if (this.Count("select count(*) from OptionsCompany where Name is not null and Name <> ''") == 0)
					company.Messages.Add(WizardStepMsgType.CompanyInfoIsMissing);
				if (this.Count("select count(*) from OptionsCompany where Address <> '' and City <> '' and State <> '' and Zip <> ''") == 0)
					company.Messages.Add(WizardStepMsgType.ShippingInfoIsMissing);
				// This query doesn't go through Count, so it relies on the Count calls before it
				// having cleared the parameters and set CommandType to Text. No row, NULL, or a
				// path to no file all count as no logo.
				this.Command.CommandText = "select top 1 LogoPath from OptionsPath";
				object logo = this.Command.ExecuteScalar();
				if (logo == null || logo == DBNull.Value || !File.Exists(logo.ToString()))
					company.Messages.Add(WizardStepMsgType.LogoIsMissing);
				// 3 is the number of company checks above, so Status can tell all missing from
				// some missing; a new check must raise it.
				steps.Add(Status(company, 3));

				WizardStep labor = new WizardStep(WizardStepType.LaborSettings);
				if (this.Count("select count(*) from Labor where Price > 0") == 0)
					labor.Messages.Add(WizardStepMsgType.LaborPricesNotSet);
				steps.Add(Status(labor, 1));

				WizardStep inventory = new WizardStep(WizardStepType.Inventory);
				if (this.Count("select count(*) from MaterialInventory") == 0)
					inventory.Messages.Add(WizardStepMsgType.InventoryIsEmpty);
				steps.Add(Status(inventory, 1));
			}
			finally
			{
				this.SetDBState(false);
			}
			return steps;
		}

		private int Count(string sql)
		{
			this.Command.CommandText = sql;
			this.Command.CommandType = CommandType.Text;
			this.Command.Parameters.Clear();
			return Convert.ToInt32(this.Command.ExecuteScalar());
		}

		private static WizardStep Status(WizardStep step, int checks)
		{
			// Example: a company step with 0 messages is Completed, with 3 of 3 it is Pending, and
			// with 2 of 3 it is NeedsAttention.
			step.Status = step.Messages.Count == 0 ? WizardStepStatus.Completed :
				step.Messages.Count == checks ? WizardStepStatus.Pending : WizardStepStatus.NeedsAttention;
			return step;
		}
	}
}
