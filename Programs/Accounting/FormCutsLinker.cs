/*
 * Shows every cut of a cut log in a grid, with one editable text column per template field, and
 * writes the edited rows to a link table named by the template Id. Choosing a template in the
 * combo box reads its XML file, makes sure the link table exists and reloads the grid. Save
 * replaces the link rows of each modified cut. Every step uses the cut log's one shared command
 * object, clearing its parameters and setting its text before use.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace Accounting
{
	/// <summary>
	/// The cuts linker (frmMain Tools): links the cuts of the client cut log to the fields of a linker template (an
	/// XML LinkerTemplateInfo in the report templates folder). The values are kept in the cut log, in the table named
	/// by the template's Id (CutID and one column per field, LinkerFieldInfo.DBName), which the report "Cuts summary
	/// linked" joins. Null arguments: the templates of the folder, the client cut log, the report templates folder.
	/// </summary>
	public class FormCutsLinker : Form
	{
		private readonly string templatesFolder;
		private readonly Cuts cutlog = new Cuts();
		private ComboBox comboBoxTemplate = new ComboBox();
		private DataGridView dataGridViewCuts = new DataGridView();
		private Button buttonSave = new Button();
		private LinkerTemplateInfo template;

		public FormCutsLinker(LinkerTemplateInfo template, string cutlogFile, string templatesFolder)
		{
			this.template = template;
			this.templatesFolder = templatesFolder ?? LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER;
			if (cutlogFile != null) this.cutlog.FullPath = cutlogFile;
			this.comboBoxTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTemplate.Dock = DockStyle.Top;
			this.comboBoxTemplate.SelectedIndexChanged += new EventHandler(this.comboBoxTemplate_SelectedIndexChanged);
			this.dataGridViewCuts.Dock = DockStyle.Fill;
			this.dataGridViewCuts.AllowUserToAddRows = false;
			this.dataGridViewCuts.AllowUserToDeleteRows = false;
			this.buttonSave.Text = "Save";
			this.buttonSave.Dock = DockStyle.Bottom;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
			this.Controls.Add(this.dataGridViewCuts);
			this.Controls.Add(this.comboBoxTemplate);
			this.Controls.Add(this.buttonSave);
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cuts linker";
			this.Load += new EventHandler(this.FormCutsLinker_Load);
		}

		private void FormCutsLinker_Load(object sender, EventArgs e)
		{
			try
			{
				// With a template given, the list holds only its Title; otherwise it holds the
				// folder's XML file names without extension, sorted. Selecting index 0 raises
				// SelectedIndexChanged, which loads the grid. An empty list leaves the grid empty.
				if (this.template != null)
					this.comboBoxTemplate.Items.Add(this.template.Title);
				else if (Directory.Exists(this.templatesFolder))
					this.comboBoxTemplate.Items.AddRange(Directory.GetFiles(this.templatesFolder, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray());
				if (this.comboBoxTemplate.Items.Count > 0) this.comboBoxTemplate.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				Log.Error(this, "FormCutsLinker_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void comboBoxTemplate_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The item text plus ".xml" names the file. When no such file exists the current
				// template stays, which is how a passed-in template whose Title has no file is
				// kept.
				string file = Path.Combine(this.templatesFolder, this.comboBoxTemplate.SelectedItem + ".xml");
				if (File.Exists(file))
					using (FileStream stream = File.OpenRead(file))
						this.template = (LinkerTemplateInfo)new XmlSerializer(typeof(LinkerTemplateInfo)).Deserialize(stream);
				this.LoadCuts();
			}
			catch (Exception ex)
			{
				Log.Error(this, "comboBoxTemplate_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>The cuts, newest first, with the values linked to them.</summary>
		private void LoadCuts()
		{
			this.CreateLinkTable();
			// Each field adds ", l.<DBName>", so fields A and B give "..., c.VIN, l.A, l.B". The
			// left join keeps cuts that have no link row, with their field cells null.
			string fields = string.Concat(this.template.Fields.Select(f => ", l." + f.DBName));
			DataTable cuts = new DataTable("Cuts");
			this.cutlog.SetDBState(true);
			this.cutlog.Command.Parameters.Clear();
			this.cutlog.Command.CommandText = "SELECT c.CutID, c.[Timestamp], c.Title, c.VIN" + fields + " FROM Cuts c left join " + this.template.Id + " l on l.CutID = c.CutID ORDER BY c.[Timestamp] DESC, c.CutID DESC";
			this.cutlog.SetDBState(false);
			new OleDbDataAdapter(this.cutlog.Command).Fill(cuts);
			// Ordinals 0 to 3 are CutID, Timestamp, Title and VIN, so only the field columns can
			// be edited. The header loop below relies on the same offset of 4.
			foreach (DataColumn column in cuts.Columns) column.ReadOnly = column.Ordinal < 4;
			this.dataGridViewCuts.DataSource = cuts;
			for (int i = 0; i < this.template.Fields.Count; i++)
				this.dataGridViewCuts.Columns[4 + i].HeaderText = this.template.Fields[i].Name;
		}

		/// <summary>The link table of the template, made when the cut log has none.</summary>
		private void CreateLinkTable()
		{
			this.cutlog.SetDBState(true);
			try
			{
				this.cutlog.Command.Parameters.Clear();
				// Probes for the table. Any exception from the count query is taken to mean there
				// is no table, which is then created with CutID and one TEXT(255) column per
				// field.
				this.cutlog.Command.CommandText = "SELECT count(*) FROM " + this.template.Id;
				this.cutlog.Command.ExecuteScalar();
			}
			catch (Exception)
			{
				this.cutlog.Command.CommandText = "CREATE TABLE " + this.template.Id + " (CutID INTEGER" + string.Concat(this.template.Fields.Select(f => ", " + f.DBName + " TEXT(255)")) + ")";
				this.cutlog.Command.ExecuteNonQuery();
			}
			finally
			{
				this.cutlog.SetDBState(false);
			}
		}

		/// <summary>Stores the values of the cuts edited: their rows of the link table are written again.</summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				this.dataGridViewCuts.EndEdit();
				DataTable cuts = (DataTable)this.dataGridViewCuts.DataSource;
				// EndEdit above commits the cell still being edited so that it counts here.
				// GetChanges returns null when nothing was modified.
				DataTable changes = cuts.GetChanges(DataRowState.Modified);
				if (changes == null) return;
				this.cutlog.SetDBState(true);
				foreach (DataRow row in changes.Rows)
				{
					this.cutlog.Command.Parameters.Clear();
					// Deleting and then inserting replaces the cut's link row whether or not it
					// had one.
					this.cutlog.Command.CommandText = "DELETE FROM " + this.template.Id + " WHERE CutID=?";
					this.cutlog.Command.Parameters.Add("@CutID", OleDbType.Integer).Value = row["CutID"];
					this.cutlog.Command.ExecuteNonQuery();
					// The @CutID parameter of the DELETE stays in the collection, and positional
					// "?" binding makes it the INSERT's first value, followed by the field values.
					// For fields A and B the text is "INSERT INTO <Id> (CutID, A, B) VALUES (?, ?,
					// ?)".
					this.cutlog.Command.CommandText = "INSERT INTO " + this.template.Id + " (CutID" + string.Concat(this.template.Fields.Select(f => ", " + f.DBName)) + ") VALUES (?" + string.Concat(this.template.Fields.Select(f => ", ?")) + ")";
					foreach (LinkerFieldInfo field in this.template.Fields)
						this.cutlog.Command.Parameters.Add("@" + field.DBName, OleDbType.VarChar, 255).Value = row[field.DBName];
					this.cutlog.Command.ExecuteNonQuery();
				}
				this.cutlog.SetDBState(false);
				// This marks the rows unchanged, so the next Save sends only later edits. After an
				// error it is not reached and the edits stay pending.
				cuts.AcceptChanges();
			}
			catch (Exception ex)
			{
				this.cutlog.SetDBState(false);
				Log.Error(this, "buttonSave_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
