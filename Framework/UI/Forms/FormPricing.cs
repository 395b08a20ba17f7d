/*
 * Lists the customer's price tables in a combo box, followed by a "(new price table)" entry, and
 * shows the rules of the chosen table in a list view. Each list row keeps its rule in Tag. Add and
 * Edit open FormPricingEditRule for the current TableId, and Delete removes the selected rule
 * through the table controller. Every change refreshes the list through ShowRules. Choosing the
 * new-table entry uses a fresh id, which becomes a real entry once a rule is saved under it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Services;
using TalneVan;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    /// <summary>The report tool's "Pricing" dialog: the price tables of the customer and their rules, each rule edited with FormPricingEditRule (004).</summary>
    public class FormPricing : Form
    {
        private const string NewTable = "(new price table)";
        private readonly WebAPIWrapper webApi;
        private readonly PriceTablesOLEController tables = new PriceTablesOLEController();
        private readonly PriceTableService service;
        private readonly ComboBox comboBoxTable = new ComboBox { Name = "comboBoxTable", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListView listViewRules = new ListView { Name = "listViewRules", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public FormPricing(WebAPIWrapper webApi)
        {
            this.webApi = webApi;
            // The service works over the same table controller that Delete and the id list use.
            this.service = new PriceTableService(tables, new WebApiProvider());
            foreach (string column in new[] { "Pattern type", "Title contains", "Per sq ft", "Multiplier", "Add" })
            {
                listViewRules.Columns.Add(column, 110);
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(new Button { Text = "Close", DialogResult = DialogResult.Cancel });
            // Acts only when exactly one row is selected, then reloads the rules.
            buttons.Controls.Add(Button("Delete", (s, e) => { if (Selected != null) { tables.Delete(Selected.PriceTableItemID); ShowRules(); } }));
            buttons.Controls.Add(Button("Edit...", (s, e) => { if (Selected != null) EditRule(Selected.PriceTableItemID); }));
            buttons.Controls.Add(Button("Add...", (s, e) => EditRule(null)));
            this.Controls.Add(listViewRules);
            this.Controls.Add(comboBoxTable);
            this.Controls.Add(buttons);
            // Ids are stored as strings so that ShowRules can parse the selected item back into a
            // Guid.
            comboBoxTable.Items.AddRange(tables.SelectTableIds().Select(id => (object)id.ToString()).ToArray());
            // The new-table entry stays last, which EditRule relies on when it inserts at Count -
            // 1.
            comboBoxTable.Items.Add(NewTable);
            comboBoxTable.SelectedIndexChanged += (s, e) => ShowRules();
            // The handler is attached first, so this selection already runs ShowRules and sets
            // TableId; with no tables, index 0 is the new-table entry.
            comboBoxTable.SelectedIndex = 0;
            this.Text = "Pricing";
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The price table shown (a new id while "new price table" is chosen).</summary>
        public Guid TableId { get; private set; }

        private PriceTableItemInfo Selected
        {
            // Null unless exactly one row is selected.
            get { return listViewRules.SelectedItems.Count == 1 ? (PriceTableItemInfo)listViewRules.SelectedItems[0].Tag : null; }
        }

        private static Button Button(string text, EventHandler click)
        {
            // "Edit..." gives the name buttonEdit.
            var button = new Button { Text = text, Name = "button" + text.Trim('.') };
            button.Click += click;
            return button;
        }

        private void EditRule(string itemId)
        {
            using (var form = new FormPricingEditRule(itemId, TableId, service, Properties.Resources.ResourceManager, CultureInfo.CurrentUICulture))
            {
                form.ShowDialog(this);
                // After a rule is saved under a new table, its id becomes an entry just before the
                // new-table one and is selected, which keeps TableId; without this, the next
                // ShowRules would draw a fresh Guid.
                if (form.FormResult == DialogResult.OK && (string)comboBoxTable.SelectedItem == NewTable)
                {
                    comboBoxTable.Items.Insert(comboBoxTable.Items.Count - 1, TableId.ToString());
                    comboBoxTable.SelectedItem = TableId.ToString();
                }
            }
            // Reloads in every case; while the new-table entry stays chosen, this gives a new
            // TableId.
            ShowRules();
        }

        private void ShowRules()
        {
            // Each call with the new-table entry chosen makes a new Guid, so that id lives only
            // until the next refresh.
            TableId = (string)comboBoxTable.SelectedItem == NewTable ? Guid.NewGuid() : new Guid((string)comboBoxTable.SelectedItem);
            listViewRules.Items.Clear();
            foreach (PriceTableItemInfo rule in service.GetPriceTableItems(TableId, null))
            {
                // The first column shows EntityValue, or EntityID when that is null; numbers use
                // the current culture.
                listViewRules.Items.Add(new ListViewItem(new[] { rule.EntityValue ?? rule.EntityID, rule.TitlePattern, rule.PerSQFTPrice.ToString(CultureInfo.CurrentCulture),
                    rule.Miltiplier.ToString(CultureInfo.CurrentCulture), rule.ToAddValue.ToString(CultureInfo.CurrentCulture) }) { Tag = rule });
            }
        }
    }
}
