/*
 * Describes the DOC_SUBS_LOG table as a BaseTable subclass recording customer and user IDs, start
 * and end dates, and disk and user limits, with no field flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_SUBS_LOG : BaseTable{
        private LongField _customerId;
        /// <summary>
        /// The DISK_LIMIT, USER_LIMIT, START_DATE and END_DATE columns have the same names and
        /// field types as in DOC_PAYMENT.
        /// </summary>
        private LongField _diskLimit;
        private DateField _endDate;
        private DateField _startDate;
        private LongField _userId;
        private LongField _userLimit;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField DiskLimit{
            get{return _diskLimit;}
            set{_diskLimit=value;}
        }
        public DateField EndDate{
            get{return _endDate;}
            set{_endDate=value;}
        }
        public DateField StartDate{
            get{return _startDate;}
            set{_startDate=value;}
        }
        public LongField UserId{
            get{return _userId;}
            set{_userId=value;}
        }
        public LongField UserLimit{
            get{return _userLimit;}
            set{_userLimit=value;}
        }

        /// <summary>
        /// Each field is created before its ColumnName is set, and a field object assigned through
        /// a property later drops these column names unless the new object is named the same way.
        /// </summary>
        public DOC_SUBS_LOG():base(){
            _customerId =new LongField();
            _diskLimit =new LongField();
            _endDate =new DateField();
            _startDate =new DateField();
            _userId =new LongField();
            _userLimit =new LongField();
            _tableName="DOC_SUBS_LOG";
            _customerId.ColumnName="CUSTOMER_ID";
            _diskLimit.ColumnName="DISK_LIMIT";
            _endDate.ColumnName="END_DATE";
            _startDate.ColumnName="START_DATE";
            _userId.ColumnName="USER_ID";
            _userLimit.ColumnName="USER_LIMIT";
        }
    }
}
