/*
 * Describes the DOC_USER table as a BaseTable subclass keyed by the numeric USER_ID. Its seventeen
 * columns hold user, customer and department IDs, ACTIVE, disk limit and usage, and name, e-mail,
 * GSM, password and domain user name strings. They also hold Android and iOS tokens, a language
 * code, a session ID, a static IP and IKI_ADIMLI_DOGRULAMA. Each column is a field object behind a
 * get/set property, built and named in the constructor.
 */
using Util.DataLibrary;

namespace Util.TableLibrary{
    public partial class DOC_USER : BaseTable{
        private LongField _userId;
        /// <summary>
        /// ACTIVE is a LongField rather than a boolean type, so it is read and written as a number,
        /// and the same holds for IKI_ADIMLI_DOGRULAMA.
        /// </summary>
        private LongField _active;
        /// <summary>
        /// ANDROID_TOKEN and IOS_TOKEN are separate string columns, so a user row can hold one
        /// token for each platform.
        /// </summary>
        private StringField _androidToken;
        private LongField _customerId;
        private LongField _deptId;
        private LongField _diskLimit;
        /// <summary>
        /// DISK_LIMIT and DISK_USAGE are independent columns, and nothing in this class keeps
        /// DISK_USAGE at or below DISK_LIMIT.
        /// </summary>
        private LongField _diskUsage;
        private StringField _domainUserName;
        private StringField _eMail;
        private StringField _gsm;
        private StringField _iosToken;
        private StringField _langCode;
        private StringField _name;
        /// <summary>
        /// PASSWORD is a plain StringField, and this class applies no transformation to the value
        /// set on it.
        /// </summary>
        private StringField _password;
        /// <summary>
        /// SESSION_ID and STATIC_IP are ordinary string columns, and this class applies no format
        /// check to them.
        /// </summary>
        private StringField _sessionId;
        private StringField _staticIp;
        private LongField _ikiAdimliDogrulama;

        public LongField IkiAdimliDogrulama{
            get{return _ikiAdimliDogrulama;}
            set{_ikiAdimliDogrulama=value;}
        }
        public LongField Active{
            get{return _active;}
            set{_active=value;}
        }
        public StringField AndroidToken{
            get{return _androidToken;}
            set{_androidToken=value;}
        }
        public LongField CustomerId{
            get{return _customerId;}
            set{_customerId=value;}
        }
        public LongField DeptId{
            get{return _deptId;}
            set{_deptId=value;}
        }
        public LongField DiskLimit{
            get{return _diskLimit;}
            set{_diskLimit=value;}
        }
        public LongField DiskUsage{
            get{return _diskUsage;}
            set{_diskUsage=value;}
        }
        public StringField DomainUserName{
            get{return _domainUserName;}
            set{_domainUserName=value;}
        }
        public StringField EMail{
            get{return _eMail;}
            set{_eMail=value;}
        }
        public StringField Gsm{
            get{return _gsm;}
            set{_gsm=value;}
        }
        public StringField IosToken{
            get{return _iosToken;}
            set{_iosToken=value;}
        }
        public StringField LangCode{
            get{return _langCode;}
            set{_langCode=value;}
        }
        public StringField Name{
            get{return _name;}
            set{_name=value;}
        }
        public StringField Password{
            get{return _password;}
            set{_password=value;}
        }
        public StringField SessionId{
            get{return _sessionId;}
            set{_sessionId=value;}
        }
        public StringField StaticIp{
            get{return _staticIp;}
            set{_staticIp=value;}
        }
        public LongField UserId{
            get{return _userId;}
            set{_userId=value;}
        }

        /// <summary>
        /// Every field must be created before the IsPrimary and ColumnName lines that follow,
        /// because those lines dereference the fields, so a new column needs a declaration, its
        /// creation in this first block and a ColumnName below.
        /// </summary>
        public DOC_USER():base(){
            _userId =new LongField();
            _active =new LongField();
            _androidToken =new StringField();
            _customerId =new LongField();
            _deptId =new LongField();
            _diskLimit =new LongField();
            _diskUsage =new LongField();
            _domainUserName =new StringField();
            _eMail =new StringField();
            _gsm =new StringField();
            _iosToken =new StringField();
            _langCode =new StringField();
            _name =new StringField();
            _password =new StringField();
            _sessionId =new StringField();
            _staticIp =new StringField();
            _ikiAdimliDogrulama =new LongField();
            // USER_ID is the only field flagged IsPrimary, so CUSTOMER_ID and DEPT_ID are ordinary
            // columns in this table.
            _userId.IsPrimary=true;
            _tableName="DOC_USER";
            _active.ColumnName="ACTIVE";
            _androidToken.ColumnName="ANDROID_TOKEN";
            _customerId.ColumnName="CUSTOMER_ID";
            _deptId.ColumnName="DEPT_ID";
            _diskLimit.ColumnName="DISK_LIMIT";
            _diskUsage.ColumnName="DISK_USAGE";
            _domainUserName.ColumnName="DOMAIN_USER_NAME";
            _eMail.ColumnName="E_MAIL";
            _gsm.ColumnName="GSM";
            _iosToken.ColumnName="IOS_TOKEN";
            _langCode.ColumnName="LANG_CODE";
            _name.ColumnName="NAME";
            _password.ColumnName="PASSWORD";
            _sessionId.ColumnName="SESSION_ID";
            _staticIp.ColumnName="STATIC_IP";
            _userId.ColumnName="USER_ID";
            _ikiAdimliDogrulama.ColumnName="IKI_ADIMLI_DOGRULAMA";
        }
    }
}
