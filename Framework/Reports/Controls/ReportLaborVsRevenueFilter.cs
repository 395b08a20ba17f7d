/*
 * A WinForms filter panel collects the parameters for a labor-versus-revenue report: a whole-day
 * date range, an optional comma-separated user list, and e-mail settings. Link labels fill the
 * start and finish pickers with preset periods computed from the current date, with weeks starting
 * on Monday. CollectData packs the choices into a positional object array, and the button handler
 * calls it before RememberChoice. The Load handler calls RestoreChoice and then clears the loading
 * flag that CollectData sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalneVan;
using TalneVan.Controls;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Utility;
using LANDAVEL.Client.Reports.Model;
using IxvoTia;
using TalneVan.Helpers;
using LANDAVEL.Client.Reports.Properties;
using System.IO;

namespace LANDAVEL.Client.Reports.Controls
{
	public partial class ReportLaborVsRevenueFilter : ReportFilter
	{
		/// <summary>
		/// CollectData sets this to true, and it is set to false only after RestoreChoice finishes
		/// in the Load handler.
		/// </summary>
		private bool loading;

		public DateTime LastRun
		{
			get { return dateTimePickerLastRun.Value; }
			set { dateTimePickerLastRun.Value = value; }
		}

		public ReportLaborVsRevenueFilter()
		{
			InitializeComponent();
		}

		public override object[] CollectData()
		{
			loading = true;
			List<object> d_output = new List<object>();

			// The start is truncated to midnight and the finish is extended to 23:59:59, so the
			// range covers whole days whatever times the pickers hold.
			d_output.Add(new DateTime(dateTimePickerDateStart.Value.Year, dateTimePickerDateStart.Value.Month, dateTimePickerDateStart.Value.Day, 0, 0, 0));
			d_output.Add(new DateTime(dateTimePickerDateFinish.Value.Year, dateTimePickerDateFinish.Value.Month, dateTimePickerDateFinish.Value.Day, 23, 59, 59));
			// Slot order is fixed: start, finish, users, e-mail, then the e-mail-only address. A
			// blank user box gives null; otherwise the text is split on commas without trimming
			// the entries, so "ann,bob" becomes ["ann","bob"].
			d_output.Add(textBoxUsers.Text.Trim().Length == 0 ? null : textBoxUsers.Text.Split(','));
			d_output.Add(textBoxEMail.Text.Trim());
			// The fifth slot repeats the address only when the checkbox is ticked or
			// ForceEmailOnly is set; otherwise it is null.
			if (checkBox1.Checked || ForceEmailOnly)
			{
				d_output.Add(textBoxEMail.Text.Trim());
			}
			else
			{
				d_output.Add(null);
			}

			return d_output.ToArray();
		}

		private void linkLabelDropLastRunTime_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Resets last-run to 00:00:01 today and stores it under the current user's registry,
			// in a value named by the report's numeric id.
			dateTimePickerLastRun.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 1);
			RegistryHelper.WriteKey(Microsoft.Win32.Registry.CurrentUser, Path.Combine("Software\\LANDAVELSoftware\\TalneVan\\ReportFilters", "LastRun"), ((int)this.Report).ToString(), dateTimePickerLastRun.Value);
		}

		private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_now = DateTime.Now;
			dateTimePickerDateStart.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 0, 0, 0);
			dateTimePickerDateFinish.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 23, 59, 59);
		}

		private void linkLabelYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_now = DateTime.Now;
			dateTimePickerDateStart.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 0, 0, 0).AddDays(-1);
			dateTimePickerDateFinish.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 23, 59, 59).AddDays(-1);
		}

		private void linkLabelThisWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_now = DateTime.Now;
			// Maps DayOfWeek (Sunday=0 to Saturday=6) to days since Monday: Sunday gives 6, Monday
			// 0, and Wednesday (3) gives 2.
			var d_dayOfWeek = ((int)d_now.DayOfWeek + 6) % 7;
			dateTimePickerDateStart.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 0, 0, 0).AddDays(-d_dayOfWeek);
			dateTimePickerDateFinish.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 23, 59, 59);
		}

		private void linkLabelThosMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_now = DateTime.Now;
			// Month to date: from the first of the current month to the end of today.
			dateTimePickerDateStart.Value = new DateTime(d_now.Year, d_now.Month, 1, 0, 0, 0);
			dateTimePickerDateFinish.Value = new DateTime(d_now.Year, d_now.Month, d_now.Day, 23, 59, 59);
		}

		public override void SetPredefinedSettings(ReportSettingsItemInfo settings)
		{
			if (settings.Attributes.ContainsKey("period"))
			{
				// The first element of "period" becomes the start and the second the finish, as
				// stored; CollectData applies the whole-day bounds later.
				dateTimePickerDateStart.Value = Convert.ToDateTime(settings.Attributes["period"][0]);
				dateTimePickerDateFinish.Value = Convert.ToDateTime(settings.Attributes["period"][1]);
			}
		}

		private void textBoxUsers_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			FormItemList2 d_form = new FormItemList2();
			d_form.List.Columns.Clear();
			d_form.List.Columns.Add("Username", (int)(d_form.List.Width * 0.3));
			d_form.List.Columns.Add("Display name", (int)(d_form.List.Width * 0.7));
			// Every user is listed, and each row's Tag holds its UserInfo so checked rows can be
			// read back.
			foreach (UserInfo d_user in new AccountingOLEController(null, null).GetUsers(null))
			{
				ListViewItem d_itemUsers = new ListViewItem(d_user.Username);
				d_itemUsers.SubItems.Add(d_user.DisplayName);
				d_itemUsers.Tag = d_user;
				d_form.List.Items.Add(d_itemUsers);
			}

			List<string> d_usersLogin = new List<string>();
			// Cancel leaves the text unchanged, while OK with nothing checked empties the box.
			if (d_form.ShowDialog() == DialogResult.OK)
			{
				foreach (ListViewItem d_user in d_form.List.CheckedItems)
				{
					d_usersLogin.Add((d_user.Tag as UserInfo).Username);
				}
				textBoxUsers.Text = String.Join(",", d_usersLogin.ToArray());
			}
		}

		private void buttonClearUsers_Click(object sender, EventArgs e)
		{
			textBoxUsers.Clear();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			CollectData();
			RememberChoice();
		}

		private void ReportLaborVsRevenueFilter_Load(object sender, EventArgs e)
		{
			RestoreChoice();
			loading = false;
		}

		private void linkLabelLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_now = DateTime.Today;
			var d_firstDayInMonth = new DateTime(d_now.Year, d_now.Month, 1);
			var d_firstDayInLastMonth = d_firstDayInMonth.AddMonths(-1);
			// The day before the first of this month is last month's final day, which handles
			// month lengths and year rollover; in January this gives 1 December to 31 December of
			// the previous year.
			var d_lastDayInLastMonth = d_firstDayInMonth.AddDays(-1);

			dateTimePickerDateStart.Value = new DateTime(d_firstDayInLastMonth.Year, d_firstDayInLastMonth.Month, 1, 0, 0, 0);
			dateTimePickerDateFinish.Value = new DateTime(d_lastDayInLastMonth.Year, d_lastDayInLastMonth.Month, d_lastDayInLastMonth.Day, 23, 59, 59);
		}

		private void linkLabel_lastWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var d_dateNow = DateTime.Now;
			// Counts back to this week's Monday and then seven more days. On a Wednesday this is
			// -2-7 = -9, landing on last week's Monday; the finish is that Monday plus six days,
			// the Sunday.
			var d_dayOffset = -(((int)d_dateNow.DayOfWeek + 6) % 7) - 7;
			var d_lastMondayDate = d_dateNow.AddDays(d_dayOffset);

			dateTimePickerDateStart.Value = new DateTime(d_lastMondayDate.Year, d_lastMondayDate.Month, d_lastMondayDate.Day, 0, 0, 0);
			dateTimePickerDateFinish.Value = new DateTime(d_lastMondayDate.Year, d_lastMondayDate.Month, d_lastMondayDate.Day, 23, 59, 59).AddDays(6);
		}
	}
}
