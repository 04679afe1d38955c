/*
 * Declares the DOC_USER_GROUP_USER table as three LongField columns whose key is the pair GROUP_ID
 * and USER_ID, both flagged in the constructor while CUSTOMER_ID is not. Each field is created
 * before its flag and column name are set.
 */
using Util.DataLibrary;

namespace Util.TableLibrary
{
	public partial class DOC_USER_GROUP_USER : BaseTable
	{
		private LongField _customerId;
		private LongField _groupId;
		private LongField _userId;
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
		public LongField UserId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		public DOC_USER_GROUP_USER()
		{
			_customerId = new LongField();
			_groupId = new LongField();
			_userId = new LongField();

			_groupId.IsPrimary = true;
			_userId.IsPrimary = true;
			_tableName = "DOC_USER_GROUP_USER";

			_customerId.ColumnName = "CUSTOMER_ID";
			_groupId.ColumnName = "GROUP_ID";
			_userId.ColumnName = "USER_ID";
		}
	}
}
