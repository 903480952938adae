// Stand-in for SQL Server Compact's SqlCeDataAdapter, SqlCeCommandBuilder and their update events:
// the ADO.NET base classes do the filling and updating over SqlCeCommand.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public delegate void SqlCeRowUpdatingEventHandler(object sender, SqlCeRowUpdatingEventArgs e);

    public delegate void SqlCeRowUpdatedEventHandler(object sender, SqlCeRowUpdatedEventArgs e);

    public sealed class SqlCeRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public SqlCeRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }

        public new SqlCeCommand Command
        {
            get => (SqlCeCommand)base.Command;
            set => base.Command = value;
        }
    }

    public sealed class SqlCeRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public SqlCeRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }

        public new SqlCeCommand Command => (SqlCeCommand)base.Command;
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
            : this(new SqlCeCommand(selectCommandText, selectConnection))
        {
        }

        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
            : this(new SqlCeCommand(selectCommandText, new SqlCeConnection(selectConnectionString)))
        {
        }

        public event SqlCeRowUpdatingEventHandler RowUpdating;

        public event SqlCeRowUpdatedEventHandler RowUpdated;

        public new SqlCeCommand SelectCommand
        {
            get => (SqlCeCommand)base.SelectCommand;
            set => base.SelectCommand = value;
        }

        public new SqlCeCommand InsertCommand
        {
            get => (SqlCeCommand)base.InsertCommand;
            set => base.InsertCommand = value;
        }

        public new SqlCeCommand UpdateCommand
        {
            get => (SqlCeCommand)base.UpdateCommand;
            set => base.UpdateCommand = value;
        }

        public new SqlCeCommand DeleteCommand
        {
            get => (SqlCeCommand)base.DeleteCommand;
            set => base.DeleteCommand = value;
        }

        /// <summary>SQL CE runs one statement per row; batching is not supported.</summary>
        public override int UpdateBatchSize
        {
            get => 1;
            set
            {
            }
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            => new SqlCeRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            => new SqlCeRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);

        protected override void OnRowUpdating(RowUpdatingEventArgs value) => RowUpdating?.Invoke(this, (SqlCeRowUpdatingEventArgs)value);

        protected override void OnRowUpdated(RowUpdatedEventArgs value) => RowUpdated?.Invoke(this, (SqlCeRowUpdatedEventArgs)value);
    }

    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        public SqlCeCommandBuilder()
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
        }

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
            : this()
        {
            DataAdapter = adapter;
        }

        public new SqlCeDataAdapter DataAdapter
        {
            get => (SqlCeDataAdapter)base.DataAdapter;
            set => base.DataAdapter = value;
        }

        public new SqlCeCommand GetInsertCommand() => (SqlCeCommand)base.GetInsertCommand();

        public new SqlCeCommand GetUpdateCommand() => (SqlCeCommand)base.GetUpdateCommand();

        public new SqlCeCommand GetDeleteCommand() => (SqlCeCommand)base.GetDeleteCommand();

        public override string QuoteIdentifier(string unquotedIdentifier)
            => QuotePrefix + unquotedIdentifier?.Replace(QuoteSuffix, QuoteSuffix + QuoteSuffix) + QuoteSuffix;

        public override string UnquoteIdentifier(string quotedIdentifier)
        {
            if (quotedIdentifier != null && quotedIdentifier.StartsWith(QuotePrefix, StringComparison.Ordinal) && quotedIdentifier.EndsWith(QuoteSuffix, StringComparison.Ordinal))
            {
                return quotedIdentifier.Substring(1, quotedIdentifier.Length - 2).Replace(QuoteSuffix + QuoteSuffix, QuoteSuffix);
            }

            return quotedIdentifier;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            if (row[SchemaTableColumn.DataType] is Type type && parameter is SqlCeParameter sqlCeParameter)
            {
                sqlCeParameter.DbType = SqlCeTypes.InferDbType(type == typeof(string) ? string.Empty : type.IsValueType ? Activator.CreateInstance(type) : type == typeof(byte[]) ? Array.Empty<byte>() : null);
            }
        }

        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal.ToString(Globalization.CultureInfo.InvariantCulture);

        protected override string GetParameterName(string parameterName) => "@" + parameterName;

        protected override string GetParameterPlaceholder(int parameterOrdinal) => GetParameterName(parameterOrdinal);

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var sqlCeAdapter = (SqlCeDataAdapter)adapter;
            if (sqlCeAdapter == base.DataAdapter)
            {
                sqlCeAdapter.RowUpdating -= OnRowUpdating;
            }
            else
            {
                sqlCeAdapter.RowUpdating += OnRowUpdating;
            }
        }

        private void OnRowUpdating(object sender, SqlCeRowUpdatingEventArgs e) => RowUpdatingHandler(e);
    }
}
