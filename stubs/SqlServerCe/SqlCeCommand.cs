// Stand-in for SQL Server Compact's SqlCeCommand: translates the T-SQL text to SQLite (SqlCeDialect)
// and runs it on the connection's SQLite database with the parameters' values.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand, ICloneable
    {
        private string _commandText = string.Empty;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
            : this(commandText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText
        {
            get => _commandText;
            set => _commandText = value ?? string.Empty;
        }

        public override int CommandTimeout { get; set; }

        /// <summary>SQL CE has no stored procedures; the text runs as it is either way.</summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new SqlCeConnection Connection { get; set; }

        public new SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public new SqlCeTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (SqlCeConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => Parameters;

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (SqlCeTransaction)value;
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        public new SqlCeParameter CreateParameter() => new SqlCeParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        public override int ExecuteNonQuery()
        {
            using var command = CreateSqliteCommand();
            return Connection.ExecuteSqlite(() => command.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            using var reader = ExecuteReader();
            return reader.Read() ? reader.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var command = CreateSqliteCommand();
            try
            {
                var reader = Connection.ExecuteSqlite(() => command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection));
                return new SqlCeDataReader(this, command, reader, (behavior & CommandBehavior.CloseConnection) != 0);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        public SqlCeCommand Clone()
        {
            var clone = new SqlCeCommand(CommandText, Connection, Transaction)
            {
                CommandTimeout = CommandTimeout,
                CommandType = CommandType,
                UpdatedRowSource = UpdatedRowSource
            };
            foreach (SqlCeParameter parameter in Parameters)
            {
                clone.Parameters.Add(parameter.Clone());
            }

            return clone;
        }

        object ICloneable.Clone() => Clone();

        private SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null)
            {
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            }

            if (Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is Closed.");
            }

            var text = SqlCeDialect.Translate(CommandText, out var usesInformationSchema);
            if (usesInformationSchema)
            {
                Connection.EnsureInformationSchema();
            }

            var command = Connection.Inner.CreateCommand();
            command.CommandText = text;
            command.Transaction = (Transaction ?? Connection.CurrentTransaction)?.Inner;
            if (CommandTimeout > 0)
            {
                command.CommandTimeout = CommandTimeout;
            }

            foreach (SqlCeParameter parameter in Parameters)
            {
                if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput)
                {
                    command.Parameters.Add(new SqliteParameter(SqlCeDialect.ParameterName(parameter.ParameterName), SqlCeTypes.ToStorage(parameter.Value, parameter.DbType)));
                }
            }

            return command;
        }
    }
}
