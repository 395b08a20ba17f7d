/*
 * Lists customers through the generic reference list by filling its hooks. LoadItems fetches the
 * rows, ItemTexts maps each row to six columns, DeleteItem removes one, and EditItem passes a
 * customer to frmRefCustomer. That dialog gets its customer only through the write-only
 * TheCustomer property. The property must be set before the dialog shows, because IsNewObject and
 * ShowObject read _customer. SaveObject copies the trimmed texts back and then either inserts or
 * updates.
 */
#region using...
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// The customer list (frmMain › Tools › References › Customer); in SelectMode the customer picker of a
	/// project: TheCustomer is the one chosen.
	/// </summary>
	public class frmRefCustomerList : frmRefList
	{
		private Customer _customer = null;

		/// <summary>
		/// These six headers must line up one to one with the six strings ItemTexts returns, and
		/// the base gives the first one width 180.
		/// </summary>
		public frmRefCustomerList() : base("Customer", "Name", "Contact", "City", "State", "Phone", "Email") { }

		public Customer TheCustomer
		{
			get { return this._customer; }
			set { this._customer = value; }
		}

		protected override IEnumerable LoadItems(string name, bool isWholeMatch)
		{
			return new Customer().LoadCustomers(name, isWholeMatch);
		}

		protected override string[] ItemTexts(object item)
		{
			Customer c = (Customer)item;
			return new string[] { c.Name, c.Contact, c.City, c.State, c.Phone, c.Email };
		}

		protected override bool EditItem(object item)
		{
			// A null item comes from the New button; the fresh Customer then has Id 0, so the
			// dialog will insert it.
			Customer customer = (Customer)item ?? new Customer();
			// Only stored customers (Id above zero) are loaded before editing, because a new one
			// has nothing to load.
			if (customer.Id > 0) customer.LoadCustomer();
			frmRefCustomer frm = new frmRefCustomer();
			frm.TheCustomer = customer;
			DialogResult result = frm.ShowDialog(this);
			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// disposed here after its result is read.
			frm.Dispose();
			return result == DialogResult.OK;
		}

		protected override void DeleteItem(object item)
		{
			((Customer)item).DeleteCustomer();
		}

		protected override bool SelectItems(List<object> items)
		{
			if (items.Count == 0) return false;
			// Only the first row is taken; this list never turns on checkboxes, so the base passes
			// at most the one selected row.
			this._customer = (Customer)items[0];
			// The picked row is loaded before the caller reads TheCustomer.
			this._customer.LoadCustomer();
			return true;
		}
	}

	/// <summary>The Customer dialog: inserts a new customer, else updates it.</summary>
	public class frmRefCustomer : frmRefAddress
	{
		private Customer _customer = null;

		public frmRefCustomer() : base("Customer", true) { }

		public Customer TheCustomer
		{
			set { this._customer = value; }
		}

		protected override bool IsNewObject
		{
			// Id 0 marks an unsaved customer, and TheCustomer must be set before this is read or
			// it throws NullReferenceException.
			get { return this._customer.Id == 0; }
		}

		protected override void ShowObject()
		{
			this.textBoxName.Text = this._customer.Name;
			this.textBoxContact.Text = this._customer.Contact;
			this.textBoxAddress.Text = this._customer.Address;
			this.comboBoxCity.Text = this._customer.City;
			this.comboBoxState.Text = this._customer.State;
			this.comboBoxZip.Text = this._customer.Zip;
			this.textBoxPhone.Text = this._customer.Phone;
			this.textBoxFax.Text = this._customer.Fax;
			this.textBoxEmail.Text = this._customer.Email;
		}

		protected override void SaveObject()
		{
			this._customer.Name = this.textBoxName.Text.Trim();
			this._customer.Contact = this.textBoxContact.Text.Trim();
			this._customer.Address = this.textBoxAddress.Text.Trim();
			this._customer.City = this.comboBoxCity.Text.Trim();
			this._customer.State = this.comboBoxState.Text.Trim();
			this._customer.Zip = this.comboBoxZip.Text.Trim();
			this._customer.Phone = this.textBoxPhone.Text.Trim();
			this._customer.Fax = this.textBoxFax.Text.Trim();
			this._customer.Email = this.textBoxEmail.Text.Trim();
			// The same Id test decides between update and insert, so a dialog opened from New
			// always inserts.
			if (this._customer.Id > 0) this._customer.UpdateCustomer();
			else this._customer.InsertCustomer();
		}
	}
}
