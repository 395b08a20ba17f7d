/*
 * Fills a two-column list with database counts and the account's licence details. Populate may be
 * called from a worker thread: it re-runs itself on the UI thread through Invoke. It then clears
 * the list and adds one row per figure, so repeated calls replace the rows instead of adding to
 * them.
 */
using System;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using TalneVan.Helpers;
using MainFormStrings = Landavel.Client.Console.Localization.MainForm;

namespace Landavel.Client.Console.Controls
{
    /// <summary>What the client DB holds (FormMain's Statistics tab) and the account it belongs to.</summary>
    public partial class DBStat : UserControl
    {
        public DBStat()
        {
            InitializeComponent();
        }

        /// <summary>Shows the statistics and the account. Any thread may call it.</summary>
        public void Populate(DBStatistics statistics, CustomerInfo customer)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call; after that this thread
                // returns.
                this.Invoke(new System.Action(() => this.Populate(statistics, customer)));
                return;
            }
            // An empty licence number counts as not registered; customer.License must not be null.
            bool registered = !string.IsNullOrEmpty(customer.License.Number);
            this.listViewStat.Items.Clear();
            // Shows the count followed by the names: two types A and B give "2: A, B", and none
            // gives just "0".
            this.AddRow(MainFormStrings.Types, statistics.TypesList.Count + (statistics.TypesList.Count == 0 ? "" : ": " + string.Join(", ", statistics.TypesList)));
            this.AddRow(MainFormStrings.Authors, statistics.AuthorsList.Count + (statistics.AuthorsList.Count == 0 ? "" : ": " + string.Join(", ", statistics.AuthorsList)));
            this.AddRow(MainFormStrings.Makes, statistics.MakesCount.ToString());
            this.AddRow(MainFormStrings.Models, statistics.ModelsCount.ToString());
            this.AddRow(MainFormStrings.Patterns, statistics.PatternsCount.ToString());
            this.AddRow(MainFormStrings.Files, statistics.FilesCount.ToString());
            this.AddRow("Licence", registered ? customer.License.Number : "Not registered");
            this.AddRow("User", registered ? customer.Username : string.Empty);
            this.AddRow("Subscription expires", registered ? DateHelper.FormatShort(customer.ExpDate.ToLocalTime()) : string.Empty);
            // A null LastSyncDateUTC shows "Never"; otherwise the UTC value is converted to local
            // time.
            this.AddRow("Last update", customer.LastSyncDateUTC == null ? "Never" : DateHelper.FormatLong(customer.LastSyncDateUTC.Value.ToLocalTime()));
        }

        private void AddRow(string item, string value)
        {
            this.listViewStat.Items.Add(new ListViewItem(new[] { item, value }));
        }
    }
}
