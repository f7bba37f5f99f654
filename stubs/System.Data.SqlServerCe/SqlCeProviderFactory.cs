// Stand-in for SQL Server Compact's SqlCeProviderFactory: the DbProviderFactory that makes this replacement's
// connections, commands, parameters and adapters.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        private SqlCeProviderFactory()
        {
        }

        public override DbConnection CreateConnection() { return new SqlCeConnection(); }
        public override DbCommand CreateCommand() { return new SqlCeCommand(); }
        public override DbParameter CreateParameter() { return new SqlCeParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new SqlCeDataAdapter(); }
    }
}
