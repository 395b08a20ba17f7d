/*
 * Runs one theory over five name-only reference lists; each row of Lists supplies the form type,
 * its list view, its search box and its table. Every list is driven the same way through
 * RefFormHost: three names added, prefix and whole-word searches, a rename through Details, a
 * refused duplicate, and a delete. Rows are compared after an ordinal sort, so each list's own
 * order does not matter. The Zip test checks the column-click sort directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>
	/// The lists of references that are only a name (City, Zip, State, Car Color, Film Type), through their own
	/// handlers: an item added (New), found (prefix, whole word), changed (Details), a duplicate refused, deleted.
	/// </summary>
	[Collection("WinForms")]
	public class NameListTests
	{
		/// <summary>
		/// Each row follows the theory's parameters in order: form type, list view field, search
		/// text box field, table name. The film type list's search box has another name.
		/// </summary>
		public static readonly object[][] Lists =
		{
			new object[] { typeof(frmRefCityList), "listViewCity", "textBoxName", "City" },
			new object[] { typeof(frmRefZipList), "listViewZip", "textBoxName", "Zip" },
			new object[] { typeof(frmRefStateList), "listViewState", "textBoxName", "State" },
			new object[] { typeof(frmRefCarColorList), "listViewCarColor", "textBoxName", "CarColor" },
			new object[] { typeof(frmRefFilmTypeList), "listViewFilmType", "textBoxFilmType", "FilmType" },
		};

		/// <summary>The rows by name (the Zip list shows them in the order they were added).</summary>
		private static string[] Sorted(RefFormHost host, string list)
		{
			// Ordinal ordering keeps the comparison independent of culture.
			return host.Rows(list).OrderBy(r => r, StringComparer.Ordinal).ToArray();
		}

		/// <summary>
		/// The dialog's name box is textBoxName in all five lists, unlike the search box.
		/// </summary>
		private static void Add(RefFormHost host, string name)
		{
			host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", name);
			host.Click("buttonNew");
		}

		[Theory]
		[MemberData(nameof(Lists))]
		public void NameList_AddFindEditDelete(Type formType, string list, string search, string table)
		{
			AccountingDb.Fresh();
			using (RefFormHost host = new RefFormHost((Form)Activator.CreateInstance(formType)))
			{
				Assert.Empty(Sorted(host, list));
				Add(host, "Blue");
				Add(host, "Black");
				Add(host, "Red");
				Assert.Equal(new[] { "Black", "Blue", "Red" }, Sorted(host, list));
				// After New, the row just added stays selected: Red was added last.
				Assert.Equal("Red", host.Get<ListView>(list).SelectedItems.Cast<ListViewItem>().Single().Text);

				host.Type(search, "Bl");
				Assert.Equal(new[] { "Black", "Blue" }, Sorted(host, list));
				// With whole word on, the prefix Bl no longer matches any name.
				host.Check("checkBoxWholeWord", true);
				Assert.Empty(Sorted(host, list));
				host.Type(search, "Blue");
				Assert.Equal(new[] { "Blue" }, Sorted(host, list));
				host.Check("checkBoxWholeWord", false);
				// Search and whole word are reset so the next steps see every row.
				host.Type(search, "");

				host.Select(list, "Blue");
				host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", "Green");
				host.Click("buttonDetails");
				Assert.Equal(new[] { "Black", "Green", "Red" }, Sorted(host, list));

				// Only the captions answered from here on are examined, so boxes from earlier
				// steps cannot satisfy the check.
				int answered = host.Answered.Count;
				Add(host, "Red");
				Assert.Contains("Data Error", host.Answered.Skip(answered));
				// The refused duplicate leaves three rows in the table: Black, Green and Red.
				Assert.Equal(3, Convert.ToInt32(AccountingDb.Scalar("select count(*) from " + table)));

				host.Select(list, "Black");
				host.Click("buttonDelete");
				Assert.Equal(new[] { "Green", "Red" }, Sorted(host, list));
				// Scalar returns null when no row matches, which shows the row left the table and
				// not only the view.
				Assert.Null(AccountingDb.Scalar("select Id from " + table + " where Name = 'Black'"));
			}
		}

		[Fact]
		public void ZipList_SortsDescending()
		{
			AccountingDb.Fresh();
			foreach (string zip in new[] { "02110", "10001", "94105" })
				AccountingDb.Execute("insert into Zip (Name) values (?)", zip);
			using (RefFormHost host = new RefFormHost(new frmRefZipList()))
			{
				ListView list = host.Get<ListView>("listViewZip");
				// The column click is raised through ListView's protected OnColumnClick, as a
				// click on header 0 would raise it.
				typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(list, new object[] { new ColumnClickEventArgs(0) });
				host.Pump();
				string[] first = host.Rows("listViewZip");
				typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(list, new object[] { new ColumnClickEventArgs(0) });
				host.Pump();
				// The insert order is already ascending, so only the second click shows a change
				// of order.
				Assert.Equal(new[] { "02110", "10001", "94105" }, first);
				Assert.Equal(new[] { "94105", "10001", "02110" }, host.Rows("listViewZip"));
			}
		}
	}
}
