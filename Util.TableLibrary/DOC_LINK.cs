/*
 * Describes the DOC_LINK table as a BaseTable subclass with three long columns, two date columns
 * and a string ID, where ID is the only field flagged primary.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_LINK : BaseTable{
        private LongField _customerId;
        private LongField _docVerId;
        private LongField _downloadCount;
        private DateField _endDate;
        private StringField _id;
        private DateField _startDate;

        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField DocVerId{
            get{return _docVerId;}
            set{_docVerId=value;}
        }
        public LongField DownloadCount{
            get{return _downloadCount;}
            set{_downloadCount=value;}
        }
        public DateField EndDate{
            get{return _endDate;}
            set{_endDate=value;}
        }
        /// <summary>
        /// Unlike the numeric primary fields in DOC_NOTIFICATION, DOC_PAYMENT or DOC_USER, the
        /// primary field here is a StringField.
        /// </summary>
        public StringField Id{
            get{return _id;}
            set{_id=value;}
        }
        public DateField StartDate{
            get{return _startDate;}
            set{_startDate=value;}
        }

        /// <summary>
        /// Each setter replaces the whole field object, so a field assigned after construction
        /// loses the IsPrimary and ColumnName settings made here unless the replacement is
        /// configured the same way.
        /// </summary>
        public DOC_LINK():base(){
            _customerId =new LongField();
            _docVerId =new LongField();
            _downloadCount =new LongField();
            _endDate =new DateField();
            _id =new StringField();
            _startDate =new DateField();
            _id.IsPrimary=true;
            _tableName="DOC_LINK";
            _customerId.ColumnName="CUSTOMER_ID";
            _docVerId.ColumnName="DOC_VER_ID";
            _downloadCount.ColumnName="DOWNLOAD_COUNT";
            _endDate.ColumnName="END_DATE";
            _id.ColumnName="ID";
            _startDate.ColumnName="START_DATE";
        }
    }
}
