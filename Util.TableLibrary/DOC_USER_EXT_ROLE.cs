/*
 * Declares the column layout of the DOC_USER_EXT_ROLE table as nine LongField objects, each
 * reached through a property of matching name. The constructor creates every field, flags USER_ID
 * as the only primary column, writes the table name into the _tableName member inherited from
 * BaseTable, and gives each field its column name.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_USER_EXT_ROLE : BaseTable
	{
		private LongField _addAddress;
		private LongField _addCategory;
		private LongField _customerId;
		private LongField _deleteAddress;
		private LongField _deleteCategory;
		private LongField _updateAddress;
		private LongField _updateCategory;
		private LongField _userId;
		private LongField _viewDoccountbycat;
		/// <summary>
		/// The getter returns the field object itself, so a caller changes its value in place. The
		/// setter swaps in another object, which carries its own ColumnName and IsPrimary instead
		/// of the ones assigned in the constructor.
		/// </summary>
		public LongField AddAddress
		{
			get { return _addAddress; }
			set { _addAddress = value; }
		}
		public LongField AddCategory
		{
			get { return _addCategory; }
			set { _addCategory = value; }
		}
		public LongField CustomerId
		{
			get { return _customerId; }
			set { _customerId = value; }
		}
		public LongField DeleteAddress
		{
			get { return _deleteAddress; }
			set { _deleteAddress = value; }
		}
		public LongField DeleteCategory
		{
			get { return _deleteCategory; }
			set { _deleteCategory = value; }
		}
		public LongField UpdateAddress
		{
			get { return _updateAddress; }
			set { _updateAddress = value; }
		}
		public LongField UpdateCategory
		{
			get { return _updateCategory; }
			set { _updateCategory = value; }
		}
		public LongField UserId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		public LongField ViewDoccountbycat
		{
			get { return _viewDoccountbycat; }
			set { _viewDoccountbycat = value; }
		}
		public DOC_USER_EXT_ROLE()
		{
			// Every field stays null until its line here runs, so these creations must come before
			// any IsPrimary or ColumnName assignment below.
			_addAddress = new LongField();
			_addCategory = new LongField();
			_customerId = new LongField();
			_deleteAddress = new LongField();
			_deleteCategory = new LongField();
			_updateAddress = new LongField();
			_updateCategory = new LongField();
			_userId = new LongField();
			_viewDoccountbycat = new LongField();

			_userId.IsPrimary = true;
			_tableName = "DOC_USER_EXT_ROLE";

			_addAddress.ColumnName = "ADD_ADDRESS";
			_addCategory.ColumnName = "ADD_CATEGORY";
			_customerId.ColumnName = "CUSTOMER_ID";
			_deleteAddress.ColumnName = "DELETE_ADDRESS";
			_deleteCategory.ColumnName = "DELETE_CATEGORY";
			_updateAddress.ColumnName = "UPDATE_ADDRESS";
			_updateCategory.ColumnName = "UPDATE_CATEGORY";
			_userId.ColumnName = "USER_ID";
			_viewDoccountbycat.ColumnName = "VIEW_DOCCOUNTBYCAT";
		}
	}
}
