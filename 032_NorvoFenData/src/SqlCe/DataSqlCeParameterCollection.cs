/*
 * Binds the shared parameter collection base to SQL Server Compact parameters, passing the given
 * ones straight through.
 */
using System.Data.Common;
using System.Data.SqlServerCe;
using NorvoFen.Data.Base;

namespace NorvoFen.Data.SqlCe
{
    public sealed class DataSqlCeParameterCollection : BaseParameterCollection<SqlCeParameter>
    {
        public DataSqlCeParameterCollection(params DbParameter[] parameters) : base(parameters)
        {
        }
    }
}
