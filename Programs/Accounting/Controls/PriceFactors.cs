/*
 * Shows a job's labor-cost lines and its revenue lines in two lists side by side, with controls
 * for the hourly rate and the labor multiplier. The assigned Job is the shared state: one Labor
 * list holds both kinds of line, told apart by IsRevenue, and every handler edits that list and
 * then redraws from it. PopulateLabor rebuilds both lists and their sums, CalcLaborTotal refreshes
 * the total labels, and DrawForm copies the rate and multiplier into the controls and turns
 * editing on or off by job status. Job must be assigned before PopulateAll, DrawForm or
 * PopulateUserFactors is called. Every edit the user confirms raises OnChange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;

namespace Accounting.Controls
{
    public  partial class PriceFactors : UserControl
    {
        /// <summary>
        /// True from the start of the constructor until Load, so the ValueChanged events fired
        /// while InitializeComponent sets the two NumericUpDown values to 1 do not write into Job.
        /// </summary>
        bool _isLoading = false;
        /// <summary>
        /// Kept in a field because listViewFixPrice_ColumnClick changes its column and order
        /// between sorts, instead of creating a new sorter on each click.
        /// </summary>
        private ListViewColumnSorterFixPrice lvwColumnSorterFixPrice;

        /// <summary>
        /// Holds both labor and revenue lines in Labor; all drawing and totals read from it, and
        /// most methods here read it without a null check.
        /// </summary>
        public JobInfo Job { get; set; }

        /// <summary>
        /// Inside this class, EventHandler refers to this delegate, not System.EventHandler, so
        /// OnChange takes a handler with the same (object, EventArgs) shape.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised after a dialog selection, a rate or multiplier change, or a confirmed delete,
        /// each time after Job has already been updated.
        /// </summary>
        public event EventHandler OnChange;
        /// <summary>
        /// Passed, together with MaterialFactoryPart, into the labor selection dialog.
        /// </summary>
        public string MaterialName { get; set; }
        public string MaterialFactoryPart { get; set; }
        public string Vehicle { get; set; }
        public string VehicleType { get; set; }
        /// <summary>
        /// Reads and writes the control rather than Job; setting it fires ValueChanged, which
        /// copies the value into Job once loading is over. The designer leaves the control's range
        /// at its default of 0 to 100, so a value outside it makes the setter throw.
        /// </summary>
        public double LaborMultiplier
        {
            get
            {
                return (double)this.numericUpDownLaborMultiplier.Value;
            }
            set
            {
                this.numericUpDownLaborMultiplier.Value = (decimal)value;
            }
        }
        /// <summary>
        /// Works like LaborMultiplier: the value passes through the rate control, whose default
        /// range of 0 to 100 also applies here.
        /// </summary>
        public double LaborRate
        {
            get
            {
                return (double)this.numericUpDownLaborRate.Value;
            }
            set
            {
                this.numericUpDownLaborRate.Value = (decimal)value;
            }
        }           
        /// <summary>
        /// Copies the user's defaults into the controls and into Job, then redraws. DrawForm reads
        /// Job with no null check, so Job must already be set even though the block above checks
        /// it.
        /// </summary>
        public void PopulateUserFactors(Options userOptions)
        {
            this.LaborRate = userOptions.LaborRate;
            this.LaborMultiplier = userOptions.LaborMultiplier;
            if (Job!= null)
            {
                Job.LaborRate = userOptions.LaborRate;
                Job.LaborMultiplier = userOptions.LaborMultiplier;
                Job.MaterialMultiplier = userOptions.MaterialMultiplier;
            }
            this.DrawForm();
        }
        public PriceFactors()
        {
            // Set before InitializeComponent so the designer's Value assignments reach the
            // ValueChanged handlers while they still return early.
            _isLoading = true;
            InitializeComponent();
            lvwColumnSorterFixPrice = new ListViewColumnSorterFixPrice();
            // Assigning the sorter here does not reorder anything yet, since its order starts as
            // None and Compare then returns 0 for every pair.
            this.listViewFixPrice.ListViewItemSorter = lvwColumnSorterFixPrice;
        }
        private void PriceFactors_Load(object sender, EventArgs e)
        {
            _isLoading = false;
        }

        #region Labor
        /// <summary>
        /// Runs the shared cost recalculation on Job, then shows the labor subtotal, the labor
        /// total and the revenue total in currency format for the current culture.
        /// </summary>
        void CalcLaborTotal()
        {
            LANDAVEL.Client.Framework.Helpers.AccountingHelper.RecalculateCostsWithinJob(Job);

            labelLaborSubTotal.Text = String.Format("{0:C}", Job.LaborCost);
            labelLaborTotal.Text = String.Format("{0:C}", Job.LaborTotal);
            labelTotalFixPrice.Text = String.Format("{0:C}", Job.TotalRevenue);            
        }
        /// <summary>
        /// Opens the labor picker in selection mode. With fixPrice false, the chosen Labor rows are
        /// added as cost lines; with true, the chosen FixPrice rows are added as revenue lines.
        /// Nothing changes if the dialog is not closed with OK.
        /// </summary>
        void SelectLabor(bool fixPrice)
        {
            try
            {
                frmRefLaborList frm = new frmRefLaborList();
                frm.IsViewFixPrice = fixPrice;
                frm.SelectFixPrice = fixPrice;
                frm.MaterialFactoryPart = MaterialFactoryPart;
                frm.MaterialName = MaterialName;
                frm.SelectMode = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only the list that matches fixPrice is read, so items the dialog returns in
                    // the other list are ignored.
                    if (frm.TheLabor != null && !fixPrice)
                    {
                        foreach (Labor l in frm.TheLabor)
                        {
                          Job.Labor.Add(new  LaborInfo()
                          {
                              Id = l.Id,
                              Name = l.Name,
                              Hours = l.Hours,
                              Price = l.Price,
                              Description = l.Description,
                              IsRevenue = false
                          });
                        }
                    }
                    if (frm.TheFixPrice != null && fixPrice)
                    {
                        foreach (FixPrice f in frm.TheFixPrice)
                        {
                            Job.Labor.Add(new LaborInfo()
                            {
                                Id = f.LaborId,
                                Name = f.LaborName,                            
                                Price = f.Price,
                                IsRevenue = true,
                                FilmType = f.FilmTypeName
                                
                            });
                        }

                    }
                        
                    // DrawForm runs first to set the controls from Job; PopulateLabor then
                    // rebuilds both lists and totals, including the newly added lines.
                    DrawForm();
                    PopulateLabor();
                    if (OnChange != null)
                    {
                        OnChange(this, new EventArgs());
                    }                    
                }
                    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Rebuilds both lists from Job.Labor and recomputes Job.LaborCost and Job.TotalRevenue
        /// from zero, so calling it again does not add the same items twice. With an empty Labor
        /// list both sums stay 0 before CalcLaborTotal runs.
        /// </summary>
        void PopulateLabor()
        {

            listViewLabor.Items.Clear();
            listViewFixPrice.Items.Clear();
            Job.LaborCost = 0;
            Job.TotalRevenue = 0;
            if (Job.Labor.Count > 0)
            {
                foreach (var l in Job.Labor.FindAll(l => l.IsRevenue ==false))
                {

                    // The first column shows the numeric LaborType value of the job, not a
                    // property of the line.
                    ListViewItem i = new ListViewItem(Job.LaborType.ToString()); 
                    i.SubItems.Add(l.Name);
                    double total = 0;
                    // By car, a line costs its Price. By time, it costs Hours times the job rate:
                    // 2.5 hours at a rate of 40 gives 100, shown as "2.5 h" and a subtotal of 100
                    // in currency format.
                    if (Job.LaborType == (int)LaborType.ByCar)
                    {
                        i.SubItems.Add(l.Price.ToString("c"));
                        Job.LaborCost += l.Price;
                        total = l.Price;
                    }
                    else
                    {
                        i.SubItems.Add(l.Hours.ToString() + " h");
                        total = l.Hours * Job.LaborRate;
                        Job.LaborCost += total;
                    }

                    i.SubItems.Add($"{total:c}");
                    

                    // The LaborInfo is stored in Tag; the delete handlers and
                    // ListViewLaborItemComparer read it back from there.
                    i.Tag = l;
                    listViewLabor.Items.Add(i);
                }
                // Revenue lines go to the right-hand list, and their prices are added to
                // TotalRevenue.
                foreach (LANDAVEL.Client.EntityModel.LaborInfo l in this.Job.Labor.FindAll(l => l.IsRevenue == true))
                {

                    {
                        ListViewItem i = new ListViewItem(l.FilmType);
                        i.SubItems.Add(l.VehicleFilter);
                        i.SubItems.Add(l.Price.ToString("c"));
                        this.listViewFixPrice.Items.Add(i);
                        i.Tag = l;
                        Job.TotalRevenue += l.Price;
                    }


                }
                
                
            }
            // Runs after the sums above, so the shared recalculation starts from freshly computed
            // LaborCost and TotalRevenue.
            CalcLaborTotal();

        }

        #endregion Labor
        public void PopulateAll()
        {           
                PopulateLabor();
        }

      

        /// <summary>
        /// Called through listViewFixPrice_DoubleClick. For a job that is not Open, it only
        /// disables the add-revenue button and opens nothing.
        /// </summary>
        private void toolStripButtonSeLabor2_Click(object sender, EventArgs e)
        {
            try
            {
                if (Job.Status != LANDAVELJobStatus.Open)
                {
                    toolStripButtonSeLabor2.Enabled = false;
                    return;
                }
                this.SelectLabor(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies Job's rate and multiplier into the controls. After Load this fires the
        /// ValueChanged handlers, which write the same values back, recalculate and raise OnChange.
        /// Then it shows or hides the rate by labor type and sets what can be edited by job status.
        /// </summary>
        public void DrawForm()
        {

            this.numericUpDownLaborRate.Value = (decimal)Job.LaborRate;
            this.numericUpDownLaborMultiplier.Value = (decimal)Job.LaborMultiplier;

            // Only ByCar and FlagTime are handled; for any other LaborType value, the rate
            // controls keep their current visibility.
            if (this.Job.LaborType == (int)LaborType.ByCar)
            {
                labelRate.Visible = false;
                labelRate.Enabled = false;
                numericUpDownLaborRate.Visible = false;
                numericUpDownLaborRate.Enabled = false;
            }
            if (this.Job.LaborType == (int)LaborType.FlagTime)
            {
                labelRate.Visible = true;
                labelRate.Enabled = true;
                numericUpDownLaborRate.Visible = true;
                numericUpDownLaborRate.Enabled = true;
            }



            // Only Open and WorkInProgress change the controls; for any other status, the previous
            // enabled state and labels stay as they were.
            switch (Job.Status)
            {
                case LANDAVELJobStatus.Open:
                    {
                        // Enabling the rate control here does not make it visible again if the
                        // ByCar branch above hid it.
                        this.numericUpDownLaborRate.Enabled = true;
                        this.numericUpDownLaborMultiplier.Enabled = true;
                        this.toolStripButtonselLabor.Enabled = true;
                        this.toolStripButtonSeLabor2.Enabled = true;
                      
                        // The subtotal is shown as LaborCost divided by the multiplier: a cost of
                        // 150 with a multiplier of 1.5 shows 100.
                        this.labelLaborSubTotal.Text = ((decimal)(this.Job.LaborCost / this.Job.LaborMultiplier)).ToString("c");
                        this.numericUpDownLaborMultiplier.Value = (decimal)Job.LaborMultiplier;
                        this.numericUpDownLaborMultiplier.ReadOnly = false;
                        break;
                    }
                   
                case LANDAVELJobStatus.WorkInProgress:
                    {
                        this.numericUpDownLaborRate.Enabled = false;
                        this.numericUpDownLaborMultiplier.Enabled = false;
                        this.toolStripButtonselLabor.Enabled = false;
                        this.toolStripButtonSeLabor2.Enabled = false;
                       
                        this.labelLaborSubTotal.Text = ((decimal)(this.Job.LaborCost / this.Job.LaborMultiplier)).ToString("c");
                        // In progress, the totals come straight from Job's stored values instead
                        // of from CalcLaborTotal.
                        labelLaborTotal.Text = Job.LaborCost.ToString("c");
                        labelTotalFixPrice.Text = Job.TotalRevenue.ToString("c");
                        break;
                    }
                
            }
        }

        /// <summary>
        /// Writes the new rate into Job, then recalculates totals and raises OnChange. It does not
        /// rebuild the list, so the per-line subtotals shown stay as they were until PopulateLabor
        /// runs again.
        /// </summary>
        private void numericUpDownLaborRate_ValueChanged(object sender, EventArgs e)
        {
            if (_isLoading || Job == null) return;
            Job.LaborRate = (double)this.numericUpDownLaborRate.Value;
            this.CalcLaborTotal();
            if (OnChange != null)
            {
                OnChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same flow as the rate handler, for the multiplier.
        /// </summary>
        private void numericUpDownLaborMultiplier_ValueChanged(object sender, EventArgs e)
        {
            if (_isLoading || Job == null) return;           
            Job.LaborMultiplier = (double)this.numericUpDownLaborMultiplier.Value;
            this.CalcLaborTotal();
            if (OnChange != null)
            {
                OnChange(this, new EventArgs());
            }

        }

        /// <summary>
        /// Removes the first Labor entry whose LaborID matches each id; an id with no match is
        /// skipped, and a repeated id removes one more match each time. An empty array returns
        /// before any redraw.
        /// </summary>
        void DeleteLaborItems(Guid[] identifiers)
        {
            if (identifiers.Length == 0) { return; }
            
            foreach (Guid id in identifiers)
            {
                int index = Job.Labor.FindIndex(l => l.LaborID == id);
                if (index >= 0)
                {
                    Job.Labor.RemoveAt(index);
                }
            }
            
            PopulateLabor();
        }
        /// <summary>
        /// Removes the selected cost line after a Yes/No confirmation. The list allows only one
        /// selection, so at most one id is collected.
        /// </summary>
        private void toolStripButtonDelLabor_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete is refused once the job is not Open, and the button is disabled so the
                // refusal is visible.
                if (Job.Status != LANDAVELJobStatus.Open)
                {
                    this.toolStripButtonDelLabor.Enabled = false;
                    return;
                }
                
                
                if (this.listViewLabor.SelectedItems.Count == 0) { return; }
                List<Guid> ids = new List<Guid>();
                foreach (ListViewItem l in listViewLabor.SelectedItems)
                {
                    // Every row in both lists gets a LaborInfo Tag from PopulateLabor, which is
                    // where this id comes from.
                    ids.Add((l.Tag as LaborInfo).LaborID);
                }
                DialogResult dr = MessageBox.Show(String.Format("You are about to delete {0} Labor item(s). Continue?", ids.Count), "Confirmation", 
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)

                {
                     DeleteLaborItems(ids.ToArray());
                    if (OnChange != null)
                    {
                        OnChange(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same flow as the cost-line delete, for the selected revenue line.
        /// </summary>
        private void toolStripButtonDelLabor2_Click(object sender, EventArgs e)
        {
            try
            {
                if (Job.Status != LANDAVELJobStatus.Open)
                {
                    this.toolStripButtonDelLabor2.Enabled = false;
                    return;
                }
                
                
                if (this.listViewFixPrice.SelectedItems.Count == 0) { return; }
               
                List<Guid> ids = new List<Guid>();
                foreach (ListViewItem l in listViewFixPrice.SelectedItems)
                {
                    ids.Add((l.Tag as LaborInfo).LaborID);
                }
                DialogResult dr = MessageBox.Show(String.Format("You are about to delete {0} Revenue item(s). Continue?", ids.Count), "Confirmation",
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)

                {
                    DeleteLaborItems(ids.ToArray());
                    if (OnChange != null)
                    {
                        OnChange(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Besides the message box, passes the exception to
                // TalneVan.ExcHandler.ProcessException, tagged with the Accounting application
                // name.
                TalneVan.ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
            }
        }
        #region Labor
        private void checkBoxFixPrice_CheckedChanged(object sender, EventArgs e)
        {
        }

     

        void ButtonsLabor()
        {
        }

        private void listViewLabor_Click(object sender, EventArgs e)
        {
            try
            {
                this.ButtonsLabor();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// One direction flag is shared by all columns and flips on every click, so the first click
        /// sorts ascending whatever the column.
        /// </summary>
        private bool _isLaborOrderAsc = true;
        private void listViewLabor_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Assigning a new sorter makes the ListView sort right away; the job's current
                // LaborType decides whether the second column compares Price or Hours.
                this.listViewLabor.ListViewItemSorter = new ListViewLaborItemComparer(e.Column, _isLaborOrderAsc, (LaborType)Job.LaborType);
                _isLaborOrderAsc = !_isLaborOrderAsc;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listViewLabor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ButtonsLabor();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Labor

        #region FixPrice

        /// <summary>
        /// With no selection, the revenue delete button is disabled. With a selection, it is
        /// enabled only when the job is not WorkInProgress; in progress, its state is left
        /// unchanged.
        /// </summary>
        private void ButtonsFixPrice()
        {
            if (listViewFixPrice.SelectedItems.Count == 0)
            {
                this.toolStripButtonDelLabor2.Enabled = false;
                return;
            }
            if (Job.Status == LANDAVELJobStatus.WorkInProgress)
                return;

            this.toolStripButtonDelLabor2.Enabled = true;
           
        }

        
        private void listViewFixPrice_Click(object sender, EventArgs e)
        {
            try
            {
                this.ButtonsFixPrice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking the current sort column reverses the order; clicking another column switches to
        /// it in ascending order. With the starting state of column 0 and order None, a first click
        /// on column 0 gives ascending.
        /// </summary>
        private void listViewFixPrice_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorterFixPrice.SortColumn)
            {
                if (lvwColumnSorterFixPrice.Order == SortOrder.Ascending)
                {
                    lvwColumnSorterFixPrice.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorterFixPrice.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorterFixPrice.SortColumn = e.Column;
                lvwColumnSorterFixPrice.Order = SortOrder.Ascending;
            }


            // Sort is needed because this sorter object stays the same; changing its fields alone
            // does not reorder the list.
            this.listViewFixPrice.Sort();  
        }

        private void listViewFixPrice_DoubleClick(object sender, EventArgs e)
        {

            // Passes null sender and args; the method called does not read either one.
            toolStripButtonSeLabor2_Click(null, null);
        }

        private void listViewFixPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ButtonsFixPrice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Nested type: ListViewColumnSorterFixPrice

        /// <summary>
        /// This class is an implementation of the 'IComparer' interface.
        /// </summary>
        class ListViewColumnSorterFixPrice : System.Collections.IComparer
        {
            /// <summary>
            /// Specifies the column to be sorted
            /// </summary>
            private int ColumnToSort;
            /// <summary>
            /// Specifies the order in which to sort (i.e. 'Ascending').
            /// </summary>
            private SortOrder OrderOfSort;
            /// <summary>
            /// Case insensitive comparer object
            /// </summary>
            private System.Collections.CaseInsensitiveComparer ObjectCompare;

            /// <summary>
            /// Class constructor.  Initializes various elements
            /// </summary>
            public ListViewColumnSorterFixPrice()
            {
                // Initialize the column to '0'
                ColumnToSort = 0;

                // Initialize the sort order to 'none'
                OrderOfSort = SortOrder.None;

                // Initialize the CaseInsensitiveComparer object
                ObjectCompare = new System.Collections.CaseInsensitiveComparer();
            }

            /// <summary>
            /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
            /// </summary>
            /// <param name="x">First item</param>
            /// <param name="y">Second item</param>
            /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
            public int Compare(object x, object y)
            {
                int compareResult;

                // Cast the objects to be compared to ListViewItem objects
                ListViewItem listviewX = (ListViewItem)x;
                ListViewItem listviewY = (ListViewItem)y;

                // Compare the two items
                switch (this.ColumnToSort)
                {
                    // The price text was written with ToString("c"), so it is parsed back with the
                    // current culture's currency symbol and separators. Text these styles do not
                    // accept, such as a negative amount, makes decimal.Parse throw a
                    // FormatException.
                    case 2: // Fixed price
                        compareResult = ObjectCompare.Compare
                        (decimal.Parse(listviewX.SubItems[this.ColumnToSort].Text,
                         System.Globalization.NumberStyles.AllowDecimalPoint|
                         System.Globalization.NumberStyles.AllowThousands|
                         System.Globalization.NumberStyles.AllowCurrencySymbol),
                         decimal.Parse(listviewY.SubItems[ColumnToSort].Text, 
                         System.Globalization.NumberStyles.AllowDecimalPoint|
                         System.Globalization.NumberStyles.AllowThousands|
                         System.Globalization.NumberStyles.AllowCurrencySymbol));
                        break;
                    // Cases 0 & 1 are implicitly string (and the other remaining case for completness
                    case 0: // Film type
                    case 1: // Model
                    default:
                        compareResult = ObjectCompare.Compare(listviewX.SubItems[this.ColumnToSort].Text,
                                        listviewY.SubItems[this.ColumnToSort].Text);
                        break;
                }

                // Calculate correct return value based on object comparison
                if (OrderOfSort == SortOrder.Ascending)
                {
                    // Ascending sort is selected, return normal result of compare operation
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    // Descending sort is selected, return negative result of compare operation
                    return (-compareResult);
                }
                else
                {
                    // Return '0' to indicate they are equal
                    return 0;
                }
            }

            /// <summary>
            /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
            /// </summary>
            public int SortColumn
            {
                set
                {
                    ColumnToSort = value;
                }
                get
                {
                    return ColumnToSort;
                }
            }

            /// <summary>
            /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
            /// </summary>
            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }
        }

        #endregion Nested type: ListViewColumnSorterFixPrice

        #region Nested type: ListViewLaborItemComparer

        /// <summary>
        /// Specifies how to sort labor items
        /// </summary>
        class ListViewLaborItemComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Each comparer holds one column, one direction and one labor type, fixed when
            /// listViewLabor_ColumnClick creates it.
            /// </summary>
            private int _col = 0;
            private bool _isOrderAsc = false;
            private LaborType _type = LaborType.FlagTime;
            public ListViewLaborItemComparer(int column, bool isOrderAsc, LaborType type)
            {
                _col = column;
                _isOrderAsc = isOrderAsc;
                _type = type;
            }

            /// <summary>
            /// Compares the LaborInfo in each item's Tag, not the shown text. Column index 0
            /// compares Name with a culture-aware, case-sensitive string.Compare; index 1 compares
            /// Price when by car or Hours when by time; any other index leaves the result at 0, so
            /// such a sort keeps no particular order.
            /// </summary>
            public int Compare(object x, object y)
            {
                int retVal = 0;
                 
                if (_type == LaborType.ByCar || _type == LaborType.FlagTime)
                {
                    LaborInfo l1 = (LaborInfo)((ListViewItem)x).Tag;
                    LaborInfo l2 = (LaborInfo)((ListViewItem)y).Tag;
                    if (_col == 0)
                    {
                        string s1 = l1.Name; string s2 = l2.Name;
                        retVal = string.Compare(s1, s2);
                    }
                    if (_type == LaborType.ByCar)
                        if (_col == 1)
                        {
                            double d1 = l1.Price; double d2 = l2.Price;
                            retVal = d1.CompareTo(d2);
                        }
                    if (_type == LaborType.FlagTime)
                        if (_col == 1)
                        {
                            double d1 = l1.Hours; double d2 = l2.Hours;
                            retVal = d1.CompareTo(d2);
                        }
                }

                // A descending sort negates the result: prices 10 and 20 give -1 ascending and 1
                // descending.
                if (!_isOrderAsc)
                    retVal = -retVal;
                return retVal;
            }
        }

        #endregion Nested type: ListViewLaborItemComparer

        #region Nested type: ListViewFixPriceItemComparer

        /// <summary>
        /// Specifies how to sort fixed price items
        /// </summary>
        class ListViewFixPriceItemComparer : System.Collections.IComparer
        {
            private int _col = 0;
            private bool _isOrderAsc = false;
            public ListViewFixPriceItemComparer(int column, bool isOrderAsc)
            {
                _col = column;
                _isOrderAsc = isOrderAsc;

            }

            public int Compare(object x, object y)
            {
                int retVal = 0;
                JobFixPrice l1 = (JobFixPrice)((ListViewItem)x).Tag;
                JobFixPrice l2 = (JobFixPrice)((ListViewItem)y).Tag;
                if (_col == 0)
                {
                    string s1 = l1.FilmTypeName; string s2 = l2.FilmTypeName;
                    retVal = string.Compare(s1, s2);
                }
                if (_col == 1)
                {
                    string s1 = l1.LaborName; string s2 = l2.LaborName;
                    retVal = string.Compare(s1, s2);
                }
                if (_col == 2)
                {
                    double d1 = l1.Price; double d2 = l2.Price;
                    retVal = d1 >= d2 ? 1 : 0;
                }

                if (!_isOrderAsc)
                    retVal = retVal == 1 ? 0 : 1;
                return retVal;
            }
        }

        #endregion Nested type: ListViewFixPriceItemComparer
        #endregion FixPrice
        
      

        /// <summary>
        /// Refuses while cost lines by car exist. Otherwise it sets the job to by time before
        /// opening the dialog, so the type stays changed even if the dialog is cancelled.
        /// </summary>
        private void toolStripButtonselLabor_Click(object sender, EventArgs e)
        {
            if (Job.Labor.FindAll(l => l.IsRevenue == false).Count > 0 && Job.LaborType == (int)LaborType.ByCar)
            { 
                MessageBox.Show("You already have labor items by car. In order to add different labor type, you need to remove all existing items first.", 
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Job.LaborType = (int)LaborType.FlagTime;
                this.SelectLabor(false);
            }
        }

        /// <summary>
        /// This is the handler wired to the add-revenue button. It has no status check of its own;
        /// DrawForm disables the button while the job is in progress.
        /// </summary>
        private void toolStripButtonSeLabor2_Click_1(object sender, EventArgs e)
        {
            this.SelectLabor(true);
        }

        /// <summary>
        /// Mirror of the by-time button: it refuses while cost lines by time exist, otherwise it
        /// sets the type to by car and opens the cost-line picker.
        /// </summary>
        private void toolStripButtonAddLaborByCar_Click(object sender, System.EventArgs e)
        {
            if (Job.Labor.FindAll(l => l.IsRevenue == false).Count > 0 && Job.LaborType == (int)LaborType.FlagTime)
            {
                MessageBox.Show("You already have labor items by time. In order to add different labor type, you need to remove all existing items first.",
                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Job.LaborType = (int)LaborType.ByCar;
                this.SelectLabor(false);
            }
        }
    }
}
