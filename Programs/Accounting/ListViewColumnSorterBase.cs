using System.Collections;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// The column sorter of the Accounting lists: the list asks Compare, which compares the texts of the column
	/// SortColumn, lets the list's own sorter change that (GetCompareResult) and applies Order.
	/// </summary>
	public abstract class ListViewColumnSorterBase : IComparer
	{
		protected int ColumnToSort = 0;
		protected SortOrder OrderOfSort = SortOrder.None;
		protected CaseInsensitiveComparer ObjectCompare = new CaseInsensitiveComparer();

		public int Compare(object x, object y)
		{
			ListViewItem listviewX = (ListViewItem)x;
			ListViewItem listviewY = (ListViewItem)y;
			int compareResult = this.ObjectCompare.Compare(listviewX.SubItems[this.ColumnToSort].Text, listviewY.SubItems[this.ColumnToSort].Text);
			compareResult = this.GetCompareResult(compareResult, listviewX, listviewY);

			if (this.OrderOfSort == SortOrder.Ascending) return compareResult;
			if (this.OrderOfSort == SortOrder.Descending) return -compareResult;
			return 0;
		}

		public abstract int GetCompareResult(int compareResult, ListViewItem listviewX, ListViewItem listviewY);

		public int SortColumn
		{
			get { return this.ColumnToSort; }
			set { this.ColumnToSort = value; }
		}

		public SortOrder Order
		{
			get { return this.OrderOfSort; }
			set { this.OrderOfSort = value; }
		}
	}
}
