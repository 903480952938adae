/*
 * Binds the shared parameter collection base to SqlClient parameters, passing the given ones
 * straight through.
 */
using System.Data.Common;
using Microsoft.Data.SqlClient;
using NorvoFen.Data.Base;

namespace NorvoFen.Data.Sql
{
    public sealed class DataSqlParameterCollection : BaseParameterCollection<SqlParameter>
    {
        public DataSqlParameterCollection(params DbParameter[] parameters) : base(parameters)
        {
        }
    }
}
