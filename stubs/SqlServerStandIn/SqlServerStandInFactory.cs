// Stands in for SQL Server's provider factory: MariaDB through MySqlConnector, registered by invariant name in <system.data><DbProviderFactories>.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Unlike SqlClientFactory, CreateCommandBuilder and CreateConnectionStringBuilder are not
    /// overridden here, so they return null.
    /// </summary>
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection()
        {
            return new MySqlConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerStandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlServerStandInDataAdapter();
        }
    }
}
