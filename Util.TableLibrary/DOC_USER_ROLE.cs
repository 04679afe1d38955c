/*
 * Declares the DOC_USER_ROLE table with the same seven column names as DOC_USER_GROUP_ROLE, except
 * USER_ID in place of GROUP_ID, all as LongField objects. The constructor creates each field, then
 * sets the key flags, the inherited _tableName and the column names.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_USER_ROLE : BaseTable
	{
		private LongField _customerId;
		private LongField _docCategoryId;
		private LongField _userId;
		private LongField _xdelete;
		private LongField _xread;
		private LongField _xupdate;
		private LongField _xwrite;
		public LongField CustomerId
		{
			get { return _customerId; }
			set { _customerId = value; }
		}
		public LongField DocCategoryId
		{
			get { return _docCategoryId; }
			set { _docCategoryId = value; }
		}
		public LongField UserId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		/// <summary>
		/// Xdelete through Xwrite are stored as LongField, like the id columns.
		/// </summary>
		public LongField Xdelete
		{
			get { return _xdelete; }
			set { _xdelete = value; }
		}
		public LongField Xread
		{
			get { return _xread; }
			set { _xread = value; }
		}
		public LongField Xupdate
		{
			get { return _xupdate; }
			set { _xupdate = value; }
		}
		public LongField Xwrite
		{
			get { return _xwrite; }
			set { _xwrite = value; }
		}
		public DOC_USER_ROLE()
		{
			_customerId = new LongField();
			_docCategoryId = new LongField();
			_userId = new LongField();
			_xdelete = new LongField();
			_xread = new LongField();
			_xupdate = new LongField();
			_xwrite = new LongField();

			// Both DOC_CATEGORY_ID and USER_ID are flagged, making the pair the key; CUSTOMER_ID
			// and the X columns are not flagged.
			_docCategoryId.IsPrimary = true;
			_userId.IsPrimary = true;
			_tableName = "DOC_USER_ROLE";

			_customerId.ColumnName = "CUSTOMER_ID";
			_docCategoryId.ColumnName = "DOC_CATEGORY_ID";
			_userId.ColumnName = "USER_ID";
			_xdelete.ColumnName = "XDELETE";
			_xread.ColumnName = "XREAD";
			_xupdate.ColumnName = "XUPDATE";
			_xwrite.ColumnName = "XWRITE";
		}
	}
}
