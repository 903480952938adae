// Stand-in for SQL Server Compact's SqlCeException: carries the message and native error number of
// a failure in the SQLite engine that does the work behind this stand-in.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message, int nativeError = 0, Exception innerException = null)
            : base(message, innerException)
        {
            NativeError = nativeError;
            HResult = -2147467259;
        }

        public int NativeError { get; }

        /// <summary>
        /// SQLite's own errors get SQL Server Compact's wording where the callers' situation is the
        /// same: a damaged file, a file that is not a database, a locked one.
        /// </summary>
        internal static SqlCeException From(SqliteException exception, string dataSource = null)
        {
            var suffix = dataSource == null ? string.Empty : $" [ Data Source = {dataSource} ]";
            switch (exception.SqliteErrorCode)
            {
                case 11: // SQLITE_CORRUPT
                case 26: // SQLITE_NOTADB
                    return new SqlCeException("The database file may be corrupted. Run the repair utility to check the database file." + suffix + " (" + exception.Message + ")", 25017, exception);
                case 5: // SQLITE_BUSY
                case 6: // SQLITE_LOCKED
                    return new SqlCeException("SQL Server Compact timed out waiting for a lock. (" + exception.Message + ")", 25090, exception);
                case 14: // SQLITE_CANTOPEN
                    return new SqlCeException("The database file cannot be found. Check the path to the database." + suffix, 25046, exception);
                default:
                    return new SqlCeException(exception.Message, exception.SqliteErrorCode, exception);
            }
        }
    }
}
