using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Tests.Accounting.Inventory;
using Xunit;

namespace LANDAVEL.Tests.Accounting.QuickReports
{
	/// <summary>
	/// The cuts linker (FormCutsLinker, frmMain Tools), opened directly as frmMain does (null, null, null): a template
	/// "Stock" in the report templates folder, two cuts in the client cut log; a stock number typed for one cut and
	/// saved lands in the template's link table of the cut log, which the linked cuts report reads.
	/// </summary>
	[Collection("WinForms")]
	public class CutsLinkerTests
	{
		[Fact]
		public void CutsLinker_StoresTheValueLinkedToACut()
		{
			CutLogDb.Fresh("boss");
			// This cut is an hour older than the next, so it is listed second and has CutID 1.
			AccountingDb.Execute(new Cuts(), "insert into Cuts (OrderID, OrderType, VIN, [Timestamp], Title, Width, Length, Username) values (1, 1, 'VIN1', ?, 'Civic side', 20, 30, 'boss')", DateTime.Now.AddHours(-1));
			AccountingDb.Execute(new Cuts(), "insert into Cuts (OrderID, OrderType, VIN, [Timestamp], Title, Width, Length, Username) values (2, 1, 'VIN2', ?, 'Focus back', 60, 18, 'boss')", DateTime.Now);
			Directory.CreateDirectory(LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER);
			// The template's Id becomes the link table name and its field the column. The space in
			// "Stock number" turns into "Stock_number" in the table.
			var template = new LinkerTemplateInfo { Id = "StockLink", Title = "Stock", Fields = new LinkerFieldCollection { new LinkerFieldInfo { Name = "Stock number" } } };
			using (var stream = File.Create(Path.Combine(LANDAVELAccountingFolders.REPORTS_TEMPLATE_FOLDER, "Stock.xml")))
				new XmlSerializer(typeof(LinkerTemplateInfo)).Serialize(stream, template);

			using (FormCutsLinker frm = new FormCutsLinker(null, null, null))
			{
				DataGridView grid = FormSteps.Field<DataGridView>(frm, "dataGridViewCuts");
				new FormSteps()
					.When(() => grid.Rows.Count == 2, () =>
					{
						// Column 4 holds the template's field.
						Assert.Equal("Stock number", grid.Columns[4].HeaderText);
						Assert.Equal("Focus back", grid.Rows[0].Cells[2].Value);
						// Row 1 of the bound table is the Civic cut, which the grid shows second.
						DataRow civic = ((DataTable)grid.DataSource).Rows[1];
						civic["Stock_number"] = "S-100";
						FormSteps.Field<Button>(frm, "buttonSave").PerformClick();
						frm.Close();
					})
					.ShowDialog(frm);
			}
			Assert.Equal("S-100", AccountingDb.Scalar(new Cuts(), "select Stock_number from StockLink where CutID = 1"));
			// Only the cut that got a value is stored; the Focus cut gets no row.
			Assert.Equal(1L, Convert.ToInt64(AccountingDb.Scalar(new Cuts(), "select count(*) from StockLink")));
		}
	}
}
