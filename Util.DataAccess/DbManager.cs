/*
 * Runs SQL over one ADO.NET connection per instance, using a provider factory chosen by
 * configuration. The connection is opened in the constructor and closed in Dispose. Every Execute
 * overload funnels into its list-taking form, which rewrites parameter markers for the connection
 * name, enlists the command in the current transaction if one was begun, and disposes the command
 * afterwards. The Select, Insert, Update and Delete methods reflect over a BaseTable's public
 * properties and treat each BaseField value as a column. From those they build parameterized SQL
 * with parameters named @prm1, @prm2 and so on, then pass it to the Execute methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using Util.DataLibrary;
using Util.DataMapping;

namespace Util.DataAccess
{
    public class DbManager : IDisposable
    {
        /// <summary>
        /// Both values are read once per process, when the type is first used, so later
        /// configuration changes are not seen. The provider factory, by contrast, is looked up
        /// again in every constructor.
        /// </summary>
        private static string _connName = Configuration.DefaultConnection;
        private static string _connString = Configuration.GetConnectionString(_connName);

        /// <summary>
        /// The connection stays open for the life of the instance, and every command in this class
        /// runs on it.
        /// </summary>
        private IDbConnection _conn;
        /// <summary>
        /// This is null when no transaction is open. Commands copy whatever it holds, so with null
        /// they run outside any transaction.
        /// </summary>
        private IDbTransaction _transaction;
        private DbProviderFactory _provider;

        #region Constructors
        /// <summary>
        /// If Open throws, the connection is disposed and the exception rethrown, so a failed
        /// construction does not leave a connection object behind.
        /// </summary>
        public DbManager()
        {
            _provider = DbManagerHelper.GetDbProvider();
            _conn = _provider.CreateConnection();
            _conn.ConnectionString = _connString;
            try
            {
                _conn.Open();
            }
            catch
            {
                _conn.Dispose();
                throw;
            }
        }
        #endregion

        #region Transaction
        public IDbTransaction Transaction
        {
            get { return _transaction; }
        }

        /// <summary>
        /// Every Execute call after this one joins the transaction until Commit or Rollback clears
        /// the field.
        /// </summary>
        public void BeginTransaction()
        {
            _transaction = _conn.BeginTransaction();
        }

        public void Commit()
        {
            _transaction.Commit();
            // Clearing the field after committing makes later commands run outside a transaction
            // again.
            _transaction = null;
        }

        /// <summary>Rolls back the open transaction; with none open, there is nothing to undo.</summary>
        public void Rollback()
        {
            if (_transaction == null)
                return;
            _transaction.Rollback();
            _transaction = null;
        }
        #endregion

        #region ExecuteNonQuery
        /// <summary>
        /// The single-SQL and single-parameter overloads only wrap their input in a list, so all
        /// behaviour lives in the list overload.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            return ExecuteNonQuery(sql, prmList);
        }

        public int ExecuteNonQuery(string sql, DbParameter prm)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            prmList.Add(prm);
            return ExecuteNonQuery(sql, prmList);
        }

        /// <summary>
        /// Returns the affected-row count that the provider reports.
        /// </summary>
        public int ExecuteNonQuery(string sql, List<DbParameter> prmList)
        {
            // Markers are rewritten before the command is built, so callers always write @ names.
            // For the oracleCon connection, @id in the text becomes :id.
            sql = DbManagerHelper.GetFormattedSqlText(sql, _connName);
            int result = 0;
            IDbCommand cmd = _provider.CreateCommand();
            cmd.CommandText = sql;
            cmd.Connection = _conn;
            // Assigns the open transaction, or null, so the command joins a transaction begun
            // through BeginTransaction.
            cmd.Transaction = _transaction;

            foreach (DbParameter prm in prmList)
                cmd.Parameters.Add(prm);

            // The finally block disposes the command even when execution throws, and the exception
            // still reaches the caller.
            try
            {
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                cmd.Dispose();
            }
            cmd = null;

            return result;
        }
        #endregion

        #region ExecuteDataSet
        public DataSet ExecuteDataSet(string sql)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            return ExecuteDataSet(sql, prmList);
        }

        public DataSet ExecuteDataSet(string sql, DbParameter prm)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            prmList.Add(prm);
            return ExecuteDataSet(sql, prmList);
        }

        /// <summary>
        /// DataAdapter.Fill adds one table per result set returned, named Table, Table1 and so on.
        /// An empty result still yields a table with its columns.
        /// </summary>
        public DataSet ExecuteDataSet(string sql, List<DbParameter> prmList)
        {
            sql = DbManagerHelper.GetFormattedSqlText(sql, _connName);

            DataSet ds = new DataSet();
            IDbCommand cmd = _provider.CreateCommand();
            cmd.CommandText = sql;
            cmd.Connection = _conn;
            cmd.Transaction = _transaction;

            foreach (DbParameter prm in prmList)
                cmd.Parameters.Add(prm);

            DbDataAdapter adapter = _provider.CreateDataAdapter();
            // The cast is needed because SelectCommand is typed DbCommand, while the factory's
            // command was stored as IDbCommand.
            adapter.SelectCommand = (DbCommand)cmd;
            try
            {
                adapter.Fill(ds);
            }
            finally
            {
                // Disposing the adapter and command does not affect the filled DataSet, which is
                // returned detached from the connection.
                adapter.Dispose();
                cmd.Dispose();
            }

            return ds;
        }
        #endregion

        #region ExecuteDataTable
        public DataTable ExecuteDataTable(string sql)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            return ExecuteDataTable(sql, prmList);
        }

        public DataTable ExecuteDataTable(string sql, DbParameter prm)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            prmList.Add(prm);
            return ExecuteDataTable(sql, prmList);
        }

        /// <summary>
        /// Fill with a DataTable loads only the first result set of the command.
        /// </summary>
        public DataTable ExecuteDataTable(string sql, List<DbParameter> prmList)
        {            
            sql = DbManagerHelper.GetFormattedSqlText(sql, _connName);

            DataTable dt = new DataTable();
            IDbCommand cmd = _provider.CreateCommand();
            cmd.CommandText = sql;
            cmd.Connection = _conn;
            cmd.Transaction = _transaction;

            foreach (DbParameter prm in prmList)
                cmd.Parameters.Add(prm);

            DbDataAdapter adapter = _provider.CreateDataAdapter();
            adapter.SelectCommand = (DbCommand)cmd;
            try
            {
                adapter.Fill(dt);
            }
            finally
            {
                adapter.Dispose();
                cmd.Dispose();
            }

            return dt;
        }
        #endregion

        #region ExecuteScalar
        public object ExecuteScalar(string sql)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            return ExecuteScalar(sql, prmList);
        }

        public object ExecuteScalar(string sql, DbParameter prm)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            prmList.Add(prm);
            return ExecuteScalar(sql, prmList);
        }

        /// <summary>
        /// Returns the first column of the first row. The result is null when no rows come back,
        /// and DBNull.Value when that column holds NULL.
        /// </summary>
        public object ExecuteScalar(string sql, List<DbParameter> prmList)
        {
            sql = DbManagerHelper.GetFormattedSqlText(sql, _connName);
            object result = null;
            IDbCommand cmd = _provider.CreateCommand();
            cmd.CommandText = sql;
            cmd.Connection = _conn;
            cmd.Transaction = _transaction;

            foreach (var prm in prmList)
                cmd.Parameters.Add(prm);

            try
            {
                result = cmd.ExecuteScalar();
            }
            finally
            {
                cmd.Dispose();
            }
            cmd = null;
            return result;
        }
        #endregion

        #region SelectBaseTable
        /// <summary>
        /// A primary key field with a WhereValue must be set before the select runs. The query then
        /// filters on every non-null WhereValue. Zero rows returns null, one row returns a new
        /// instance filled from that row, and more than one row throws.
        /// </summary>
        public object SelectBaseTable(BaseTable baseTable)
        {
            // Where clause e primary key set edilmeli...
            PrimaryKeyControl(baseTable);

            object result = null;
            Mapping m = new Mapping();
            DataTable dt = Select(baseTable);

            if (dt.Rows.Count == 1)
            {
                // The new object has the argument's runtime type, so that type needs a public
                // parameterless constructor.
                result = Activator.CreateInstance(baseTable.GetType());
                m.DataRowToBaseTable(dt.Rows[0], (BaseTable)result, false, null);
            }
            else if (dt.Rows.Count > 1)
            {
                throw new Exception("Too many rows");
            }

            return result;
        }
        #endregion

        #region SelectBaseTableList
        public System.Collections.IList SelectBaseTableList(BaseTable baseTable)
        {
            Type listType = typeof(List<>);
            // Builds a List<T> of the argument's runtime type; for example, a Customer argument
            // gives List<Customer>, so the caller can cast the result to the typed list. No
            // matching rows gives an empty list.
            System.Collections.IList result = (System.Collections.IList)Activator.CreateInstance(listType.MakeGenericType(baseTable.GetType()));
            Mapping m = new Mapping();
            DataTable dt = Select(baseTable);

            foreach (DataRow dr in dt.Rows)
            {
                object obj = Activator.CreateInstance(baseTable.GetType());
                m.DataRowToBaseTable(dr, (BaseTable)obj, false, null);
                result.Add(obj);
            }

            return result;
        }
        #endregion

        #region Select
        public DataTable Select(BaseTable baseTable)
        {
            DataTable result = new DataTable();
            List<DbParameter> prmList = new List<DbParameter>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sbWhere = new StringBuilder();
            string sql = null;
            PropertyInfo[] pInfos = baseTable.GetType().GetProperties();

            sb.Append("SELECT * FROM " + baseTable.TableName);
            sbWhere.Append(" WHERE ");
            int prmNo = 0;
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null && fInfo.WhereValue != null)
                {
                    object value = fInfo.WhereValue;
                    prmNo++;
                    string prmName = "@prm" + prmNo;

                    // DateTime and decimal values get an explicit DbType. Values of any other type
                    // leave the DbType for the provider to infer from the value.
                    if (value.GetType() == typeof(DateTime))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.DateTime);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(decimal))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.Decimal);
                        prmList.Add(prm);
                    }
                    else
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value);
                        prmList.Add(prm);
                    }

                    sbWhere.Append(fInfo.ColumnName + "=" + prmName + " AND ");
                }
            }

            // Strips the trailing " AND " (five characters). When no condition was added, the
            // buffer ends with " WHERE " instead and is discarded.
            if (sbWhere.ToString().EndsWith(" AND "))
            {
                sbWhere.Remove(sbWhere.Length - 5, 5);
                sb.Append(sbWhere.ToString());
            }

            sql = sb.ToString();
            result = ExecuteDataTable(sql, prmList);
            return result;
        }
        #endregion

        #region Insert
        public void Insert(BaseTable baseTable)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            string sql = null;
            PropertyInfo[] pInfos = baseTable.GetType().GetProperties();

            sb.Append("INSERT INTO " + baseTable.TableName + "(");
            sbValues.Append(" VALUES (");
            int prmNo = 0;
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null && fInfo.Value != null)
                {
                    object value = fInfo.Value;
                    prmNo++;
                    string prmName = "@prm" + prmNo;

                    sb.Append(fInfo.ColumnName + ",");

                    if (value.GetType() == typeof(DateTime))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.DateTime);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(decimal))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.Decimal);
                        prmList.Add(prm);
                    }
                    else
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value);
                        prmList.Add(prm);
                    }

                    sbValues.Append(prmName + ",");
                }
            }

            // This check runs before the trailing commas are trimmed, because with no fields that
            // trim would cut the opening parentheses instead.
            if (prmNo == 0)
                throw new Exception("Fields not found: " + baseTable.TableName);

            // Drops the comma after the last column and after the last parameter, then closes both
            // lists.
            sb.Remove(sb.Length - 1, 1);
            sbValues.Remove(sbValues.Length - 1, 1);
            sb.Append(")");
            sbValues.Append(")");
            sb.Append(sbValues.ToString());
            sql = sb.ToString();

            ExecuteNonQuery(sql, prmList);
        }
        #endregion

        #region Delete
        /// <summary>
        /// Requires every primary key field to carry a WhereValue, so the delete targets one row by
        /// key. DeleteRows alone accepts any combination of filters.
        /// </summary>
        public void Delete(BaseTable baseTable)
        {
            // Where clause e primary key set edilmeli...
            PrimaryKeyControl(baseTable);

            DeleteRows(baseTable);
        }

        /// <summary>
        /// Deletes every row matching all non-null WhereValues. It throws when there are none, so
        /// it never issues a DELETE without a WHERE clause.
        /// </summary>
        public void DeleteRows(BaseTable baseTable)
        {
            List<DbParameter> prmList = new List<DbParameter>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sbWhere = new StringBuilder();
            string sql = null;

            sb.Append("DELETE FROM " + baseTable.TableName);
            sbWhere.Append(" WHERE ");
            int prmNo = 0;
            PropertyInfo[] pInfos = baseTable.GetType().GetProperties();
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null && fInfo.WhereValue != null)
                {
                    object value = fInfo.WhereValue;
                    prmNo++;
                    string prmName = "@prm" + prmNo;

                    sbWhere.Append(fInfo.ColumnName + "=" + prmName + " AND ");

                    if (value.GetType() == typeof(DateTime))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.DateTime);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(decimal))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.Decimal);
                        prmList.Add(prm);
                    }
                    else
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value);
                        prmList.Add(prm);
                    }
                }
            }

            if (prmNo == 0)
                throw new Exception("Where value not found. Table Name: " + baseTable.TableName);

            // At least one condition exists at this point, so the trailing " AND " is always
            // present to strip.
            sbWhere.Remove(sbWhere.Length - 5, 5);
            sb.Append(sbWhere.ToString());
            sql = sb.ToString();
            ExecuteNonQuery(sql, prmList);
        }
        #endregion

        #region Update
        public void Update(BaseTable baseTable)
        {
            // Where clause e primary key set edilmeli...
            PrimaryKeyControl(baseTable);

            List<DbParameter> prmList = new List<DbParameter>();
            StringBuilder sb = new StringBuilder();
            StringBuilder sbWhere = new StringBuilder();
            string sql = null;

            sb.Append("UPDATE " + baseTable.TableName + " SET ");
            sbWhere.Append(" WHERE ");
            int prmNo = 0;
            PropertyInfo[] pInfos = baseTable.GetType().GetProperties();
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null && fInfo.IsPrimary == false)
                {
                    object value = fInfo.Value;
                    prmNo++;
                    string prmName = "@prm" + prmNo;

                    sb.Append(fInfo.ColumnName + "=" + prmName + ",");

                    if (value == null)
                    {
                        DbParameter prm = GetNewDbParameter(prmName, DBNull.Value);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(DateTime))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.DateTime);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(decimal))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.Decimal);
                        prmList.Add(prm);
                    }
                    else
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value);
                        prmList.Add(prm);
                    }
                }
            }

            // prmNo keeps counting from the SET loop so WHERE names do not collide, while prmCnt
            // counts only WHERE parameters.
            int prmCnt = 0;
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null && fInfo.WhereValue != null)
                {
                    object value = fInfo.WhereValue;
                    prmNo++;
                    prmCnt++;
                    string prmName = "@prm" + prmNo;

                    sbWhere.Append(fInfo.ColumnName + "=" + prmName + " AND ");

                    if (value == null)
                    {
                        DbParameter prm = GetNewDbParameter(prmName, DBNull.Value);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(DateTime))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.DateTime);
                        prmList.Add(prm);
                    }
                    else if (value.GetType() == typeof(decimal))
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value, DbType.Decimal);
                        prmList.Add(prm);
                    }
                    else
                    {
                        DbParameter prm = GetNewDbParameter(prmName, value);
                        prmList.Add(prm);
                    }
                }
            }

            // prmNo equal to prmCnt means no SET column was added. For example, with zero SET
            // fields and one key, both counts are 1. PrimaryKeyControl has already guaranteed at
            // least one WHERE value, so prmCnt is at least 1 here.
            if (prmNo == prmCnt)
                throw new Exception("Fields to be updated not found. Table name: " + baseTable.TableName);
            else if (prmCnt == 0)
                throw new Exception("Where value not found. Table Name: " + baseTable.TableName);

            // Trims " AND " from the WHERE clause and the last comma from SET before joining them.
            sbWhere.Remove(sbWhere.Length - 5, 5);
            sb.Remove(sb.Length - 1, 1);
            sb.Append(sbWhere.ToString());
            sql = sb.ToString();
            ExecuteNonQuery(sql, prmList);
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Parameters come from the same factory as the connection, so they match its provider.
        /// Callers can build parameters here for the Execute methods.
        /// </summary>
        public DbParameter GetNewDbParameter()
        {
            return _provider.CreateParameter();
        }

        public DbParameter GetNewDbParameter(string prmName, object value)
        {
            DbParameter prm = GetNewDbParameter();
            prm.ParameterName = prmName;
            prm.Value = value;
            return prm;
        }

        /// <summary>
        /// Setting DbType after Value overrides the type the provider inferred from the value.
        /// </summary>
        public DbParameter GetNewDbParameter(string prmName, object value, DbType dbType)
        {
            DbParameter prm = GetNewDbParameter();
            prm.ParameterName = prmName;
            prm.Value = value;
            prm.DbType = dbType;
            return prm;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Throws when no field is marked primary, or when any primary field lacks a WhereValue. A
        /// composite key therefore needs every one of its parts set, and the message names the
        /// first property found without one.
        /// </summary>
        private void PrimaryKeyControl(BaseTable baseTable)
        {
            PropertyInfo[] pInfos = baseTable.GetType().GetProperties();
            bool primaryExists = false;
            foreach (var pInfo in pInfos)
            {
                BaseField fInfo = pInfo.GetValue(baseTable, null) as BaseField;

                if (fInfo != null)
                {
                    object value = fInfo.WhereValue;
                    if (fInfo.IsPrimary == true)
                    {
                        primaryExists = true;
                        if (value == null)
                        {
                            throw new Exception("Primary key set edilmeli. Alan adı: " + pInfo.Name);
                        }
                    }
                }
            }

            if (primaryExists == false)
                throw new Exception("Primary key bulunamadı");
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Closes and disposes the connection. This ends the instance's use, since every method
        /// runs its commands on that connection.
        /// </summary>
        public void Dispose()
        {
            if (_conn != null)
            {
                _conn.Close();
                _conn.Dispose();
            }
        }
        #endregion
    }
}
