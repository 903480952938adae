// Stand-in for SQL Server Compact's SqlCeConnection: opens the .sdf file as a SQLite database through
// Microsoft.Data.Sqlite and gives it the T-SQL functions the SQL CE dialect needs.
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString = string.Empty;
        private SqliteConnection _inner;
        private bool _informationSchemaCreated;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _connectionString;
            set => _connectionString = value ?? string.Empty;
        }

        public override string Database => string.Empty;

        public override string DataSource => new SqlCeConnectionStringBuilder(_connectionString).DataSource;

        public override string ServerVersion => "4.0.8876.1";

        public override ConnectionState State => _inner?.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed;

        internal SqliteConnection Inner => _inner ?? throw new InvalidOperationException("The connection is not open.");

        internal SqlCeTransaction CurrentTransaction { get; set; }

        public override void Open()
        {
            if (_inner != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }

            var builder = new SqlCeConnectionStringBuilder(_connectionString);
            _inner = OpenSqlite(builder.DataSource, builder.IsReadOnlyFileMode ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWrite);
            _informationSchemaCreated = false;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_inner == null)
            {
                return;
            }

            CurrentTransaction = null;
            _inner.Dispose();
            _inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName)
            => throw new NotSupportedException("SQL Server Compact does not support changing the database.");

        public new SqlCeTransaction BeginTransaction() => (SqlCeTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel) => (SqlCeTransaction)BeginDbTransaction(isolationLevel);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (CurrentTransaction != null)
            {
                throw new InvalidOperationException("The connection already has a pending transaction.");
            }

            CurrentTransaction = new SqlCeTransaction(this, Inner.BeginTransaction());
            return CurrentTransaction;
        }

        public new SqlCeCommand CreateCommand() => new SqlCeCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        /// <summary>
        /// "Tables" (with the restrictions catalog, schema, name, type) and "Views", the collections
        /// the callers read, from SQLite's own catalog.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            var isViews = string.Equals(collectionName, "Views", StringComparison.OrdinalIgnoreCase);
            if (!isViews && !string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException($"The schema collection '{collectionName}' is not supported.");
            }

            var table = new DataTable(collectionName);
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));

            var nameRestriction = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            var typeRestriction = restrictionValues != null && restrictionValues.Length > 3 ? restrictionValues[3] : null;

            using var command = Inner.CreateCommand();
            command.Transaction = CurrentTransaction?.Inner;
            command.CommandText = isViews
                ? "SELECT name, 'VIEW' FROM sqlite_master WHERE type = 'view' ORDER BY name"
                : "SELECT name, CASE type WHEN 'view' THEN 'VIEW' ELSE 'TABLE' END FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' ORDER BY name";
            using var reader = ExecuteSqlite(() => command.ExecuteReader());
            while (reader.Read())
            {
                var name = reader.GetString(0);
                var type = reader.GetString(1);
                if ((nameRestriction == null || string.Equals(nameRestriction, name, StringComparison.OrdinalIgnoreCase))
                    && (typeRestriction == null || string.Equals(typeRestriction, type, StringComparison.OrdinalIgnoreCase)))
                {
                    table.Rows.Add(null, null, name, type);
                }
            }

            return table;
        }

        public override DataTable GetSchema(string collectionName) => GetSchema(collectionName, null);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// SQL CE's INFORMATION_SCHEMA views exist per connection as temporary views, made the
        /// first time a statement names them.
        /// </summary>
        internal void EnsureInformationSchema()
        {
            if (_informationSchemaCreated)
            {
                return;
            }

            using var command = Inner.CreateCommand();
            command.Transaction = CurrentTransaction?.Inner;
            command.CommandText = SqlCeDialect.InformationSchemaViews;
            ExecuteSqlite(() => command.ExecuteNonQuery());
            _informationSchemaCreated = true;
        }

        /// <summary>
        /// Opens the file without creating it, the way SQL CE refuses a missing .sdf, and reads the
        /// catalog once so that a file that is no database fails here, as it does in SQL CE.
        /// </summary>
        internal static SqliteConnection OpenSqlite(string dataSource, SqliteOpenMode mode)
        {
            if (string.IsNullOrWhiteSpace(dataSource))
            {
                throw new ArgumentException("The Data Source of the connection string is empty.");
            }

            if (mode != SqliteOpenMode.ReadWriteCreate && !File.Exists(dataSource))
            {
                throw new SqlCeException($"The database file cannot be found. Check the path to the database. [ Data Source = {dataSource} ]", 25046);
            }

            SqlCeNative.EnsureLoaded();
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = dataSource,
                Mode = mode,
                Pooling = false,
                DefaultTimeout = 30
            }.ToString());

            try
            {
                connection.Open();
                SqlCeDialect.RegisterFunctions(connection);
                using var command = connection.CreateCommand();
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master; PRAGMA foreign_keys = ON;";
                command.ExecuteNonQuery();
                return connection;
            }
            catch (SqliteException exception)
            {
                connection.Dispose();
                throw SqlCeException.From(exception, dataSource);
            }
        }

        internal T ExecuteSqlite<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException exception)
            {
                throw SqlCeException.From(exception, DataSource);
            }
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection _connection;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        internal SqliteTransaction Inner { get; }

        public override IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;

        protected override DbConnection DbConnection => _connection;

        public override void Commit()
        {
            Inner.Commit();
            _connection.CurrentTransaction = null;
        }

        public override void Rollback()
        {
            Inner.Rollback();
            _connection.CurrentTransaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                if (_connection.CurrentTransaction == this)
                {
                    _connection.CurrentTransaction = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
