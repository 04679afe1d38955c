/*
 * Static helpers used across the program: turning a list of objects into a DataTable by
 * reflection, cutting and formatting strings and dates, comparing dotted four-part version
 * strings, reading appSettings, round-tripping objects through binary serialization, turning
 * values that may be null or DBNull into nullable strings, longs and dates, checking e-mail syntax
 * and whether a web host answers a ping, splitting delimited lists, and writing to the Windows
 * event log through ILogger. The static methods share no state, so they can be called in any
 * order. EventLogger is the only type that holds state: the event source name it writes under.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.NetworkInformation;

using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;

/* NOT: Bütün ortak methodlar buraya eklendi. */
namespace Util
{
    public class Helper
    {
        #region List to Datatable
        /// <summary>
        /// Builds one column per public property of TDataClass, then one row per list item, filling
        /// each cell by reading the property whose name matches the column. A null list gives a
        /// table with columns but no rows.
        /// </summary>
        public static DataTable GetDataTableFromObjects<TDataClass>(List<TDataClass> dataList)
           where TDataClass : class
        {
            // Get the Type of the passed class 'TDataClass' instance
            Type dataType = typeof(TDataClass);

            // Name the table as the class name using the Type class
            DataTable dataTable = new DataTable(dataType.Name);

            // Get the public properties of the actual class using the Type class
            PropertyInfo[] dataProperties = dataType.GetProperties();

            // Iterate thru each property of the class and
            // use it as a column name in the DataTable
            foreach (PropertyInfo dataProperty in dataProperties)
            {
                // The column is made from a name only, so it gets DataColumn's default type rather
                // than the property's type.
                dataTable.Columns.Add(new DataColumn(dataProperty.Name));
            }

            // If there is actual data then
            // populate the above created table using it
            if (dataList != null)
            {
                // Iterate thru the generic list
                foreach (TDataClass entity in dataList)
                {
                    // Create a DataTable Row
                    DataRow dataRow = dataTable.NewRow();

                    // Iterate thru the DataTable columns to populate
                    // each table columns value
                    foreach (DataColumn dataTableColumn in dataTable.Columns)
                    {
                        // The lookup uses the entity's runtime type, so items of a derived class
                        // still resolve the base property by name. A null item in the list makes
                        // this line throw.
                        dataRow[dataTableColumn.ColumnName] = entity.GetType().GetProperty(dataTableColumn.ColumnName).GetValue(entity, null);
                    }

                    // Add the created DataRow to DataTable
                    dataTable.Rows.Add(dataRow);
                }
            }

            return dataTable;
        }
        #endregion

        #region String

        /// <summary>
        /// Returns at most the first length characters, e.g. ("abcdef", 3) gives "abc" and ("ab",
        /// 5) gives "ab". Null or empty input gives null, not an empty string, and a negative
        /// length makes Substring throw.
        /// </summary>
        public static string StringLeft(string str, int length)
        {
            string result = null;

            if (!string.IsNullOrEmpty(str))
            {
                if (str.Length >= length)
                    result = str.Substring(0, length);
                else
                    result = str.Substring(0, str.Length);
            }
            return result;

        }

        /// <summary>
        /// Null gives null; otherwise the date is formatted with the current culture's short date
        /// pattern, so the text differs between cultures.
        /// </summary>
        public static string GetShortString(DateTime? value)
        {
            string result = null;
            if (value != null)
                result = ((DateTime)(value)).ToShortDateString();

            return result;
        }

        //1.1.1.1=>1.1.1.2 
        // return 0 == esit
        // return 1 == büyük
        // return 2 == 1. küçük       
        public static int CompareVersion(string issVersion, string desktopVersion)
        {
            int returnValue = 0;

            // Both strings need at least four dot-separated numeric parts: fewer parts throws
            // IndexOutOfRangeException, extra parts are ignored, and non-numeric parts make
            // Convert.ToInt64 throw FormatException.
            string[] issVersionArr = issVersion.Split('.');
            string[] desktopVersionArr = desktopVersion.Split('.');

            // Versiyonlar arasında karşılaştırma yapılır. 1< 2  return2
            // Versiyonlar arasında karşılaştırma yapılır. 1= 1  return0
            // Versiyonlar arasında karşılaştırma yapılır. 2> 1  return1
            long issversion = 0;
            long desktopversion = 0;

            // Her parça 99999a kadar çakışmadan karşılaştırılır (her parçaya 5 basamak).
            issversion = Convert.ToInt64(issVersionArr[0]) * 1000000000000000; // 1.1.1.2 > 1000000000000000
            issversion += Convert.ToInt64(issVersionArr[1]) * 10000000000;//  1.1.1.2 > 10000000000
            issversion += Convert.ToInt64(issVersionArr[2]) * 100000;// 1.1.1.2 > 100000
            issversion += Convert.ToInt64(issVersionArr[3]) * 1;//  1.1.1.2 > 2

            desktopversion = Convert.ToInt64(desktopVersionArr[0]) * 1000000000000000; // 1.1.1.1 > 1000000000000000
            desktopversion += Convert.ToInt64(desktopVersionArr[1]) * 10000000000;//  1.1.1.1 > 10000000000
            desktopversion += Convert.ToInt64(desktopVersionArr[2]) * 100000;// 1.1.1.1 > 100000
            desktopversion += Convert.ToInt64(desktopVersionArr[3]) * 1;//  1.1.1.1 > 1

            if (issversion > desktopversion)
            {
                returnValue = 1;
            }
            else if (desktopversion > issversion)
            {
                returnValue = 2;
            }
            return returnValue;
        }

        #endregion

        #region Web Config
        /// <summary>
        /// Reads appSettings through ConfigurationManager; a missing key gives null rather than an
        /// exception.
        /// </summary>
        public static string GetValueFromWebConfig(string key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }
        #endregion

        #region Binary Serialize / Deserialize

        /// <summary>
        /// Serialize işlemi yapan method. Object cast ² işleyebilen değer tiplerini convert ettikten sonra binary olarak serialize edip
        /// binary array olarak return eder. 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] ConvertObjectToByteArray(Object obj)
        {
            // Null gives null instead of a serialized empty value, so ConvertByteArrayToObject
            // can't restore it from the result.
            if (obj == null)
            { return null; }

            BinaryFormatter bf = new BinaryFormatter();

            MemoryStream ms = new MemoryStream();

            // The whole object graph must be marked serializable, or BinaryFormatter throws
            // SerializationException.
            bf.Serialize(ms, obj);

            return ms.ToArray();
        }


        /// <summary>
        /// Binary Deserialize edilmis arrayi object tipine atar.
        /// </summary>
        /// <param name="arrBytes"></param>
        /// <returns></returns>
        public static Object ConvertByteArrayToObject(byte[] arrBytes)
        {
            // Expects a non-null array produced by ConvertObjectToByteArray; the bytes are copied
            // into a new stream and read back as one object graph.
            MemoryStream stm = new MemoryStream();

            BinaryFormatter bf = new BinaryFormatter();

            stm.Write(arrBytes, 0, arrBytes.Length);

            // Writing leaves the position at the end of the stream, so it is rewound before
            // Deserialize, which would otherwise find nothing to read.
            stm.Seek(0, SeekOrigin.Begin);

            return bf.Deserialize(stm);
        }
        #endregion

        #region Get VB.Net type of nullable String, DateTime, Long

        #region nullable string
        /// <summary>
        /// Empty strings are turned into null so callers get one value for "no text".
        /// </summary>
        public static string GetNullableString(string value)
        {
            string result = null;

            if (!string.IsNullOrEmpty(value))
                result = value;

            return result;
        }

        /// <summary>
        /// Covers database values: both null and DBNull.Value become null, anything else is
        /// converted with ToString. A string argument binds to the string overload instead, where
        /// empty also becomes null.
        /// </summary>
        public static string GetNullableString(object value)
        {
            string result = null;

            if (!((value == null) || (value == DBNull.Value)))
                result = value.ToString();

            return result;
        }

        public static string GetNullableString(long? value)
        {
            string result = null;

            if (value != null)
                result = value.ToString();

            return result;
        }
        #endregion


        #region nullable Long

        /// <summary>
        /// new Nullable&lt;long&gt;() is null, so null or empty text gives null. Non-numeric text
        /// throws FormatException, and numbers outside the long range throw OverflowException.
        /// </summary>
        public static long? GetNullableLong(string value)
        {
            long? result = new Nullable<long>();

            if (!string.IsNullOrEmpty(value))
                result = Convert.ToInt64(value);

            return result;
        }

        public static long? GetNullableLong(object value)
        {
            long? result = new Nullable<long>();
            if (!((value == null) || (value == DBNull.Value)))
            {
                // Convert.ToInt64 rounds fractional numbers to the nearest even value, e.g. 2.5
                // becomes 2 and 3.5 becomes 4.
                result = Convert.ToInt64(value);
            }
            return result;
        }
        #endregion


        #region  nullable DateTime

        public static DateTime? GetNullableDateTime(object value)
        {
            DateTime? result = null;
            if (!((value == null) || (value == DBNull.Value)))
            {
                // Strings are parsed with the current culture; values that can't become a DateTime
                // make Convert.ToDateTime throw.
                result = Convert.ToDateTime(value);
            }
            return result;
        }


        #endregion
        #endregion

        #region Validate

        /// <summary>
        /// Is the string a valid Email address?
        /// </summary>
        /// <param name="emailaddress"></param>
        /// <returns></returns>
        public static bool IsValidEmail(string emailaddress)
        {
            try
            {
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        #endregion

        #region Internet Connect
        /// <summary>
        /// Internet connect control
        /// Internet bağlanıyor mu? en uygun adres wwww.google.com
        /// </summary>
        /// <returns></returns>
        public static bool IsConnectedToInternetWithGoogle()
        {
            string host = "www.google.com";
            bool result = false;
            // Sends one ping with a 3000 ms timeout. Any reply status other than Success, or any
            // exception such as no network or a failed name lookup, gives false. The Ping is
            // disposed in finally on every path.
            Ping p = new Ping();
            try
            {
                PingReply reply = p.Send(host, 3000);
                if (reply.Status == IPStatus.Success)
                    return true;
            }
            catch { }
            finally { p.Dispose(); }
            return result;
        }
        #endregion

        /// <summary>
        /// commonin (,) daki insertlere göre parse edip değer dönderir.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="seperator"></param>
        /// <returns></returns>
        public static List<string> GetList(string val, string seperator)
        {
            List<string> list = new List<string>();
            if (val == null)
                return list;

            string[] arraylist;
            if (!String.IsNullOrEmpty(val))
            {
                // Convert.ToChar needs seperator to be exactly one character; a longer or empty
                // string throws FormatException and null throws.
                arraylist = val.Split(Convert.ToChar(seperator));
                foreach (string item in arraylist)
                {
                    if (!String.IsNullOrEmpty(item.Trim()))
                        list.Add(item.Trim());
                }
            }
            return list;
        }

        /// <summary>
        /// default olarak ; daki insertlere göre parse edip değer dönderir.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static List<string> GetList(string val)
        {
            List<string> list = new List<string>();
            if (val == null)
                return list;

            string[] arraylist;
            if (!String.IsNullOrEmpty(val))
            {
                arraylist = val.Split(';');
                foreach (string item in arraylist)
                {
                    if (!String.IsNullOrEmpty(item.Trim()))
                        list.Add(item.Trim());
                }
            }
            return list;
        }

        /// <summary>
        /// log dosyaları içindir
        /// </summary>
        /// <param name="length"></param>
        public static string GetLineStr(int length)
        {
            
            string returnValue=null;
            for (int i = 0; i < length; i++)
            {
                returnValue += "--";
            }
            return returnValue;
        }

        #region Logging

        /// <summary>
        /// Logging contract with three levels, plus an Error overload that also takes an exception.
        /// </summary>
        public interface ILogger
        {
            void Debug(string text);
            void Warn(string text);
            void Error(string text);
            void Error(string text, Exception ex);
        }

        /// <summary>
        /// Writes each message as a separate Windows event log entry, using ApplicationName as the
        /// event source. Debug becomes Information, Warn becomes Warning and Error becomes Error.
        /// </summary>
        public class EventLogger : ILogger
        {
            private string _applicationName;

            /// <summary>
            /// Read on every write, so changing it redirects later entries to the new source.
            /// </summary>
            public string ApplicationName
            {
                get { return _applicationName; }
                set { _applicationName = value; }
            }

            public EventLogger(string applicationName)
            {
                _applicationName = applicationName;
            }

            public void Debug(string text)
            {
                EventLog.WriteEntry(_applicationName, text, EventLogEntryType.Information);
            }

            public void Warn(string text)
            {
                EventLog.WriteEntry(_applicationName, text, EventLogEntryType.Warning);
            }

            public void Error(string text)
            {
                EventLog.WriteEntry(_applicationName, text, EventLogEntryType.Error);
            }

            /// <summary>
            /// Writes two separate Error entries, the message and then the stack trace. ex must be
            /// non-null.
            /// </summary>
            public void Error(string text, Exception ex)
            {
                Error(text);
                Error(ex.StackTrace);
            }
        }
        #endregion 
    }
}
