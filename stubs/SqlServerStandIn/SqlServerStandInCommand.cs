// Stands in for SQL Server's command: hands every call to a MySqlCommand after rewriting the T-SQL that MariaDB lacks.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// SqlCommand runs T-SQL as given, while this class turns only the FOR XML PATH('') , TYPE
    /// tag-list subqueries into GROUP_CONCAT, which joins the raw tag text as a plain string
    /// instead of an xml value with &amp; and &lt; escaped as entities.
    /// </summary>
    public sealed class SqlServerStandInCommand : DbCommand
    {
        // (SELECT TAG +', ' FROM T WHERE C ORDER BY TAG FOR XML path('') , TYPE): the tag lists of SearchDoc and SearchDeletedDoc
        private static readonly Regex _forXmlPath = new Regex(
            @"\(\s*SELECT\s+(\w+)\s*\+\s*('[^']*')\s+FROM\s+(\w+)\s+WHERE\s+(.+?)\s+ORDER\s+BY\s+(\w+)\s+FOR\s+XML\s+path\s*\(\s*''\s*\)\s*,\s*TYPE\s*\)",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly MySqlCommand _command = new MySqlCommand();

        private static string Rewrite(string sql)
        {
            return sql == null ? null : _forXmlPath.Replace(sql, "(SELECT GROUP_CONCAT($1, $2 ORDER BY $5 SEPARATOR '') FROM $3 WHERE $4)");
        }

        /// <summary>
        /// Reading CommandText back gives the rewritten MariaDB text, not the T-SQL that was
        /// assigned, unlike SqlCommand.
        /// </summary>
        public override string CommandText { get { return _command.CommandText; } set { _command.CommandText = Rewrite(value); } }
        public override int CommandTimeout { get { return _command.CommandTimeout; } set { _command.CommandTimeout = value; } }
        public override CommandType CommandType { get { return _command.CommandType; } set { _command.CommandType = value; } }
        public override bool DesignTimeVisible { get { return _command.DesignTimeVisible; } set { _command.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return _command.UpdatedRowSource; } set { _command.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return _command.Connection; } set { _command.Connection = (MySqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _command.Parameters; } }
        protected override DbTransaction DbTransaction { get { return _command.Transaction; } set { _command.Transaction = (MySqlTransaction)value; } }

        public override void Cancel()
        {
            _command.Cancel();
        }

        public override int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return _command.ExecuteScalar();
        }

        public override void Prepare()
        {
            _command.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return _command.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return _command.ExecuteReader(behavior);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _command.Dispose();
            base.Dispose(disposing);
        }
    }
}
