/*
 * Declares the DOC_USER_GROUP table as two LongField columns and one StringField column,
 * GROUP_NAME, with GROUP_ID alone flagged primary. The constructor creates each field object
 * first, then sets the key flag, the inherited _tableName and every column name.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_USER_GROUP : BaseTable
	{
		private LongField _customerId;
		private LongField _groupId;
		private StringField _groupName;
		public LongField CustomerId
		{
			get { return _customerId; }
			set { _customerId = value; }
		}
		public LongField GroupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		public StringField GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}
		public DOC_USER_GROUP()
		{
			_customerId = new LongField();
			_groupId = new LongField();
			_groupName = new StringField();

			_groupId.IsPrimary = true;
			_tableName = "DOC_USER_GROUP";

			_customerId.ColumnName = "CUSTOMER_ID";
			_groupId.ColumnName = "GROUP_ID";
			_groupName.ColumnName = "GROUP_NAME";
		}
	}
}
