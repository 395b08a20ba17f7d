/*
 * Lists cut records from the configured cut log in a checkable, sortable list and collects up to
 * three cuts into CarCutsCollection. A slot can also be filled by Skip, which adds a placeholder
 * cut. Load shows a wait window and enables a timer, and the first tick fills the list through
 * LoadCutsList and then closes the window. Each ItemCheck works out the new number of filled slots
 * (checked rows plus skips) and uses it to update the collection, the name, make and title boxes
 * taken from the first chosen cut, the prompt label and the OK button, which is enabled at three.
 * Clicking a column header toggles sorting through the nested sorter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using System.IO;
using System.Globalization;
using System.Resources;

using LANDAVEL.Client.EntityModel.Enum;

namespace Accounting
{
	public class frmCarCutsList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Compares rows by the parsed value of the sort column: ids as int, the created date as
		/// DateTime, width and length as decimal, and anything else as text. With text, "10" sorts
		/// before "9"; with ints it sorts after. The eCutSort values are compared with the list's
		/// column index, so they must follow the column order set in InitializeComponent.
		/// </summary>
		class ListViewColumnSorter: ListViewColumnSorterBase
		{
			/// <summary>
			/// Each branch overwrites the incoming compareResult. Parsing uses the current culture,
			/// the same one LoadCutsList used with "N" to format width and length. For example,
			/// en-US shows 1234.5 as "1,234.50", and decimal.Parse accepts that group separator.
			/// </summary>
			public override int GetCompareResult(int compareResult, ListViewItem listviewX, ListViewItem listviewY)
			{
				switch(ColumnToSort)
				{
					case (int)eCutSort.ecsCutID:
					case (int)eCutSort.ecsOrderId:
					{
						compareResult = ObjectCompare.Compare(
							Convert.ToInt32(listviewX.SubItems[ColumnToSort].Text),
							Convert.ToInt32(listviewY.SubItems[ColumnToSort].Text)
							);
						break;
					}
					case (int)eCutSort.ecsTimeStamp:
					{
						compareResult = ObjectCompare.Compare(
							Convert.ToDateTime(listviewX.SubItems[ColumnToSort].Text),
							Convert.ToDateTime(listviewY.SubItems[ColumnToSort].Text)
							);
						break;
					}
					case (int)eCutSort.ecsWidth:
					case (int)eCutSort.ecsLength:
					{
						compareResult = ObjectCompare.Compare(
							decimal.Parse(listviewX.SubItems[ColumnToSort].Text),
							decimal.Parse(listviewY.SubItems[ColumnToSort].Text)
							);
						break;
					}
					default:
					{
						compareResult = ObjectCompare.Compare(
							listviewX.SubItems[ColumnToSort].Text,
							listviewY.SubItems[ColumnToSort].Text
							);
						break;
					}
				}
				return compareResult;
			}
		}
		/// <summary>
		/// Attached to the list after each load, and its column and order are changed by header
		/// clicks.
		/// </summary>
		frmCarCutsList.ListViewColumnSorter lvwColumnSorter;
		private System.Windows.Forms.ListView listViewCuts;
		private System.Windows.Forms.ColumnHeader columnHeaderCutId;
		private System.Windows.Forms.ColumnHeader columnHeaderOrderId;
		private System.Windows.Forms.ColumnHeader columnHeaderVin;
		private System.Windows.Forms.ColumnHeader columnHeaderTimestamp;
		private System.Windows.Forms.ColumnHeader columnHeaderTitle;
		private System.Windows.Forms.ColumnHeader columnHeaderWidth;
		private System.Windows.Forms.ColumnHeader columnHeaderLength;
		private System.Windows.Forms.ColumnHeader columnHeaderOrderTypeName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerForm;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxCarName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMake;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button buttonSkip;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.ColumnHeader FDCode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Wait window shown from Load until the timer tick finishes; it is null whenever no window
		/// is open.
		/// </summary>
		private frmWait _frm = null;
		/// <summary>
		/// Number of slots filled by Skip; GetCheckItemCount adds it to the checked rows.
		/// </summary>
		private int _SkipCount = 0;
		/// <summary>
		/// Bound to the current user's name when the form is created. Its settings are reloaded
		/// before each use: paths on Load, settings in LoadCutsList and options in Skip.
		/// </summary>
		private Options _options = new Options(Program.CurrentUser.Username);
		/// <summary>
		/// Chosen cuts in the order they were picked, including the placeholders added by Skip.
		/// </summary>
		private CutsCollection _CutsCollection = new CutsCollection();
		/// <summary>
		/// Keeps LoadCutsList from running again while a load is already in progress.
		/// </summary>
		private bool _isLoading = false;
		/// <summary>
		/// Chooses what the timer tick does; only Load is handled there.
		/// </summary>
		private Action _action = Action.Load;
		public frmCarCutsList()
		{
			InitializeComponent();
            
            lvwColumnSorter = new ListViewColumnSorter();
		}
		public CutsCollection CarCutsCollection
		{
			get
			{
				return _CutsCollection;
			}
		}
		public string Car
		{
			get
			{
				return textBoxCarName.Text;					
			}
		}
		public string Make
		{
			get
			{
				return textBoxMake.Text;
			}
		}
		public string Title
		{
			get
			{
				return textBoxTitle.Text;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Clears the list and refills it from the cut log, filtered by the arguments and by the
		/// CutDays option. Each row's Tag holds its Cuts object, which the check handler reads
		/// back.
		/// </summary>
		private void LoadCutsList(int orderId, string title, string vin, bool isWholeMatch, bool isJobFree)
		{
			_options.LoadOptionsSettings();

			// Settings are reloaded before this check, so a call rejected here has still refreshed
			// them.
			if(_isLoading) return;
			_isLoading = true;
			try
			{
			ImageList imageList = new ImageList();
			int imageCount = -1;
			string thumbnailPath;
			// Thumbnails are looked for in a "Thumbnails" folder beside the cut log file.
			thumbnailPath = System.IO.Path.GetDirectoryName(_options.CutlogPath);
			listViewCuts.Items.Clear();
			listViewCuts.SmallImageList = imageList;

            Cuts cuts = new Cuts();
			cuts.FullPath = _options.CutlogPath;

            string username = null;
            // Master users pass a null username; other users pass their own name.
            if (Program.CurrentUser.Role != UserRole.MasterUser)
                username = Program.CurrentUser.Username;

            CutsCollection cutsCollection = cuts.LoadCutses(orderId, title,
				vin, isWholeMatch, isJobFree, _options.CutDays,
                username
				);
			if(cutsCollection.Count>0)
			{
				ListViewItem listItem;
				foreach(Cuts cut in cutsCollection)
				{
					NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
					listItem = new ListViewItem(cut.Id.ToString());
					listItem.SubItems.Add(cut.OrderId.ToString());
					listItem.SubItems.Add(cut.Vin);
					listItem.SubItems.Add(cut.TimeStamp.ToShortDateString());
					listItem.SubItems.Add(cut.Title);
					listItem.SubItems.Add(cut.Width.ToString("N", nfi));
					listItem.SubItems.Add(cut.Length.ToString("N", nfi));
					listItem.SubItems.Add(cut.OrderTypeName);
					listItem.SubItems.Add(cut.FDCode);
					listItem.Tag = cut;
					// imageCount rises only when an image is actually added, so images and indexes
					// stay aligned. For example, if only the first and third cuts have files, they
					// get indexes 0 and 1.
					if(cut.ThumbnailFile.Length>0)
					{
						// An unreadable thumbnail is ignored, and the row is still added without
						// an image.
						try
						{
							string filename = Path.Combine(thumbnailPath, "Thumbnails", cut.ThumbnailFile);
							if(System.IO.File.Exists(filename))
							{
								imageList.Images.Add(System.Drawing.Image.FromFile(filename));
								++imageCount;
								listItem.ImageIndex = imageCount;;
							}
						}
						catch
						{
						}
					}
					listViewCuts.Items.Add(listItem);
				}
			}
			// Assigning the sorter sorts the list by the sorter's current column and order.
			listViewCuts.ListViewItemSorter = lvwColumnSorter;
			}
			finally
			{
				// Cleared even when loading throws, so later loads are not blocked.
				_isLoading = false;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.listViewCuts = new System.Windows.Forms.ListView();
            this.columnHeaderCutId = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOrderId = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVin = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTimestamp = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWidth = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOrderTypeName = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCarName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMake = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonSkip = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.FDCode = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewCuts
            // 
            this.listViewCuts.CheckBoxes = true;
            this.listViewCuts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCutId,
            this.columnHeaderOrderId,
            this.columnHeaderVin,
            this.columnHeaderTimestamp,
            this.columnHeaderTitle,
            this.columnHeaderWidth,
            this.columnHeaderLength,
            this.columnHeaderOrderTypeName,
            this.FDCode});
            this.listViewCuts.FullRowSelect = true;
            this.listViewCuts.GridLines = true;
            this.listViewCuts.Location = new System.Drawing.Point(8, 56);
            this.listViewCuts.Name = "listViewCuts";
            this.listViewCuts.Size = new System.Drawing.Size(747, 200);
            this.listViewCuts.TabIndex = 9;
            this.listViewCuts.UseCompatibleStateImageBehavior = false;
            this.listViewCuts.View = System.Windows.Forms.View.Details;
            this.listViewCuts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewCuts_ItemCheck);
            this.listViewCuts.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCuts_ColumnClick);
            // 
            // columnHeaderCutId
            // 
            this.columnHeaderCutId.Text = "Cut #";
            this.columnHeaderCutId.Width = 72;
            // 
            // columnHeaderOrderId
            // 
            this.columnHeaderOrderId.Text = "Order #";
            this.columnHeaderOrderId.Width = 52;
            // 
            // columnHeaderVin
            // 
            this.columnHeaderVin.Text = "Vin #";
            this.columnHeaderVin.Width = 66;
            // 
            // columnHeaderTimestamp
            // 
            this.columnHeaderTimestamp.Text = "Created";
            this.columnHeaderTimestamp.Width = 66;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Title";
            this.columnHeaderTitle.Width = 255;
            // 
            // columnHeaderWidth
            // 
            this.columnHeaderWidth.Text = "Width (in)";
            this.columnHeaderWidth.Width = 57;
            // 
            // columnHeaderLength
            // 
            this.columnHeaderLength.Text = "Length (in)";
            this.columnHeaderLength.Width = 62;
            // 
            // columnHeaderOrderTypeName
            // 
            this.columnHeaderOrderTypeName.Text = "OrderType";
            this.columnHeaderOrderTypeName.Width = 63;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(312, 304);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(416, 304);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            // 
            // timerForm
            // 
            this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "Car Name";
            // 
            // textBoxCarName
            // 
            this.textBoxCarName.Location = new System.Drawing.Point(80, 27);
            this.textBoxCarName.Name = "textBoxCarName";
            this.textBoxCarName.Size = new System.Drawing.Size(160, 20);
            this.textBoxCarName.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(256, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "Make";
            // 
            // textBoxMake
            // 
            this.textBoxMake.Location = new System.Drawing.Point(312, 26);
            this.textBoxMake.Name = "textBoxMake";
            this.textBoxMake.Size = new System.Drawing.Size(192, 20);
            this.textBoxMake.TabIndex = 15;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(16, 272);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(304, 16);
            this.labelMessage.TabIndex = 16;
            this.labelMessage.Text = "Please, select the  first cut";
            // 
            // buttonSkip
            // 
            this.buttonSkip.Location = new System.Drawing.Point(8, 304);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new System.Drawing.Size(80, 24);
            this.buttonSkip.TabIndex = 17;
            this.buttonSkip.Text = "Skip";
            this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(520, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Title";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(563, 26);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(192, 20);
            this.textBoxTitle.TabIndex = 19;
            // 
            // FDCode
            // 
            this.FDCode.Text = "FD Code";
            // 
            // frmCarCutsList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(767, 334);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSkip);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textBoxMake);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxCarName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewCuts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCarCutsList";
            this.ShowInTaskbar = false;
            this.Text = "Car and List of Cuts";
            this.Load += new System.EventHandler(this.frmCarCutsList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The list is not filled here. Enabling the timer defers loading to its first tick, after
		/// the form has appeared behind the wait window.
		/// </summary>
		private void frmCarCutsList_Load(object sender, System.EventArgs e)
		{
			try
			{
                _options.LoadOptionsPath();

				if(_frm==null)
				{
					_frm = new frmWait();
					_frm.Show();					
				}
				_isLoading = false;
				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch(Exception err)
			{
				Log.Error(this, "frmCarCutsList_Load(object sender, System.EventArgs e)", err);
				ErorShow(err.Message);
			}
		}
		/// <summary>
		/// The timer is disabled first so each enable causes one load. The wait window is closed
		/// whether loading succeeds or fails.
		/// </summary>
		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					Log.Write(this, "timerForm_Tick(object sender, System.EventArgs e)");
					timerForm.Enabled = false;
					switch(_action)
					{
						case Action.Load:
						{
							LoadCutsList(0, "", "", false, false);
							break;
						}						
					}
					if(_frm!=null)
					{
						_frm.Close();
						_frm.Dispose();
						_frm = null;
					}

				}
				catch(Exception err)
				{
					if(_frm!=null)
					{
						_frm.Close();
						_frm.Dispose();
						_frm = null;
					}
					Log.Error(this, "timerForm_Tick", err);
					MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{

		}

		private void ShowError(string err)
		{
			MessageBox.Show(err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Number of filled slots. During ItemCheck, CheckedItems does not yet include the change
		/// being made, so the caller adds or subtracts one itself.
		/// </summary>
		private int GetCheckItemCount()
		{
			Log.Write(this, "GetCheckItemCount()");
			return listViewCuts.CheckedItems.Count + _SkipCount;
		}

		/// <summary>
		/// Removes the text from the last dot onward: "Civic 2004.cut" becomes "Civic 2004",
		/// "a.b.c" becomes "a.b", and a name without a dot comes back unchanged.
		/// </summary>
		private string GetTitle(string strFileName)
		{
			int index = strFileName.LastIndexOf('.');
			if(index>-1) return strFileName.Substring(0,index);
			else return strFileName;
		}

		private void listViewCuts_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try
			{
				Log.Write(this, "listViewCuts_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)");
				// count is the number of filled slots after this change. For example, with one row
				// checked and no skips, checking another gives 2.
				int count = 0;
				if(e.NewValue==CheckState.Checked) count = GetCheckItemCount() + 1;
				else count = GetCheckItemCount() - 1;
            
				// No slots are left, so the boxes are cleared and the prompt goes back to the
				// first cut.
				if(count==0 && e.NewValue==CheckState.Unchecked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;
					textBoxCarName.Text = "";
					textBoxMake.Text = "";
					textBoxTitle.Text = "";
					_CutsCollection.RemoveFromCollection(cut);
					labelMessage.Text = "Please, select the first cut";
				}
				// The first cut chosen supplies the make, model and title shown in the boxes.
				if(count==1 && e.NewValue==CheckState.Checked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;
					JobVehicle jobvehicle = new JobVehicle();
                    jobvehicle.Parse(cut.Title);
					textBoxCarName.Text = jobvehicle.Model;
					textBoxMake.Text = jobvehicle.Make;
					textBoxTitle.Text = GetTitle(cut.Title);

					_CutsCollection.Add(cut);
					labelMessage.Text = "Please, select the second cut";
				}   
				if(count==2 && e.NewValue==CheckState.Checked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;					
					_CutsCollection.Add(cut);
					labelMessage.Text = "Please, select the third cut";
				}   
				// After the removal, the boxes are filled again from whichever entry is now first
				// in the collection.
				if(count==1 && e.NewValue==CheckState.Unchecked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;										
					_CutsCollection.RemoveFromCollection(cut);   
					cut = _CutsCollection[0];
					JobVehicle jobvehicle = new JobVehicle();
					jobvehicle.Parse(cut.Title);
					textBoxCarName.Text = jobvehicle.Model;
					textBoxMake.Text = jobvehicle.Make;
					textBoxTitle.Text = GetTitle(cut.Title);
					labelMessage.Text = "Please, select the second cut";
				}
				if(count==2 && e.NewValue==CheckState.Unchecked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;										
					_CutsCollection.RemoveFromCollection(cut);   
					cut = _CutsCollection[0];
					JobVehicle jobvehicle = new JobVehicle();
					jobvehicle.Parse(cut.Title);
					textBoxCarName.Text = jobvehicle.Model;
					textBoxMake.Text = jobvehicle.Make;
					textBoxTitle.Text = GetTitle(cut.Title);
					labelMessage.Text = "Please, select the third cut";
				}
				if(count==3 && e.NewValue==CheckState.Checked)
				{
					Cuts cut = new Cuts();
					cut = (Cuts)listViewCuts.Items[e.Index].Tag;					
					_CutsCollection.Add(cut);
					labelMessage.Text = "You have finished selection!";
				}
				// Changing NewValue cancels this check before it takes effect, so a fourth slot is
				// never filled by checking a row.
				if(count == 4)
				{
					e.NewValue = CheckState.Unchecked;
				}
				if(count>=3)buttonOK.Enabled = true;
				else buttonOK.Enabled = false;
			}
			catch(Exception err)
			{
				Log.Error(this, "listViewCuts_ItemCheck", err);
				ErorShow(err.Message);
			}
		}

		private void ErorShow(string err)
		{
			MessageBox.Show(err, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Updates the prompt and the OK button for the slot being skipped. When three slots are
		/// already filled it makes no change. Otherwise it adds a placeholder cut whose Length is
		/// the negative of LengthAddition; for example, LengthAddition 2 gives Length -2.
		/// </summary>
		private void buttonSkip_Click(object sender, System.EventArgs e)
		{
			if(GetCheckItemCount()==0)
			{
				labelMessage.Text = "Please, select the second cut";
				buttonOK.Enabled = false;
			}
			if(GetCheckItemCount()==1)
			{
				labelMessage.Text = "Please, select the third cut";
				buttonOK.Enabled = false;
			}
			if(GetCheckItemCount()==2)
			{
				labelMessage.Text = "You have finished selection!";
				buttonOK.Enabled = true;
			}
			if(GetCheckItemCount()==3) return;
			++_SkipCount;
			Cuts cut = new Cuts();

			_options.LoadOptions();
			cut.Length = -_options.LengthAddition;
			_CutsCollection.Add(cut);
			
		}

		/// <summary>
		/// Clicking the current sort column reverses its order; clicking another column sorts by it
		/// in ascending order.
		/// </summary>
		private void listViewCuts_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(e.Column==lvwColumnSorter.SortColumn)
			{
				if(lvwColumnSorter.Order==SortOrder.Ascending)
				{
					lvwColumnSorter.Order=SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order=SortOrder.Ascending;
				}
			}
			else
			{
				lvwColumnSorter.SortColumn=e.Column;
				lvwColumnSorter.Order=SortOrder.Ascending;
			}
			listViewCuts.Sort();
		}
	}
}
