// Stands in for SQL Server's data adapter: fills from the command it is given (a SqlServerStandInCommand).
using System.Data.Common;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInDataAdapter : DbDataAdapter
    {
    }
}
