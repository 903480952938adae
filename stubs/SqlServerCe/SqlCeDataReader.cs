// Stand-in for SQL Server Compact's SqlCeDataReader: reads SQLite's rows and hands out each column in
// the .NET type of its SQL CE declaration (see SqlCeTypes).
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqlCeCommand _command;
        private readonly SqliteCommand _innerCommand;
        private readonly bool _closeConnection;
        private SqliteDataReader _inner;
        private Type[] _types;

        internal SqlCeDataReader(SqlCeCommand command, SqliteCommand innerCommand, SqliteDataReader inner, bool closeConnection)
        {
            _command = command;
            _innerCommand = innerCommand;
            _inner = inner;
            _closeConnection = closeConnection;
        }

        public override int Depth => 0;

        public override int FieldCount => _inner.FieldCount;

        public override bool HasRows => _inner.HasRows;

        public override bool IsClosed => _inner == null || _inner.IsClosed;

        public override int RecordsAffected => _inner?.RecordsAffected ?? -1;

        public override object this[int ordinal] => GetValue(ordinal);

        public override object this[string name] => GetValue(GetOrdinal(name));

        public override bool Read() => Wrap(() => _inner.Read());

        public override bool NextResult()
        {
            _types = null;
            return Wrap(() => _inner.NextResult());
        }

        public override void Close()
        {
            if (_inner == null)
            {
                return;
            }

            _inner.Dispose();
            _inner = null;
            _innerCommand.Dispose();
            if (_closeConnection)
            {
                _command.Connection?.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }

            base.Dispose(disposing);
        }

        public override string GetName(int ordinal) => _inner.GetName(ordinal);

        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);

        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);

        public override Type GetFieldType(int ordinal) => ColumnType(ordinal) ?? _inner.GetFieldType(ordinal);

        public override object GetValue(int ordinal)
        {
            if (_inner.IsDBNull(ordinal))
            {
                return DBNull.Value;
            }

            var value = _inner.GetValue(ordinal);
            var type = ColumnType(ordinal);
            return type == null ? value : SqlCeTypes.FromStorage(value, type);
        }

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }

            return count;
        }

        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);

        public override bool GetBoolean(int ordinal) => (bool)SqlCeTypes.FromStorage(_inner.GetValue(ordinal), typeof(bool));

        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
            => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => GetString(ordinal)[0];

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
            => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override DateTime GetDateTime(int ordinal) => (DateTime)SqlCeTypes.FromStorage(_inner.GetValue(ordinal), typeof(DateTime));

        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override Guid GetGuid(int ordinal) => (Guid)SqlCeTypes.FromStorage(_inner.GetValue(ordinal), typeof(Guid));

        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        /// <summary>
        /// SQLite's schema with the SQL CE column types, and without SQLite's "main" schema name, so
        /// that a command builder writes plain [Table] names as SQL CE has them.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            var schema = Wrap(() => _inner.GetSchemaTable());
            foreach (DataRow row in schema.Rows)
            {
                var ordinal = Convert.ToInt32(row[SchemaTableColumn.ColumnOrdinal], CultureInfo.InvariantCulture);
                var type = ColumnType(ordinal);
                if (type != null)
                {
                    row[SchemaTableColumn.DataType] = type;
                }

                if (schema.Columns.Contains(SchemaTableColumn.BaseSchemaName))
                {
                    row[SchemaTableColumn.BaseSchemaName] = DBNull.Value;
                }

                if (schema.Columns.Contains(SchemaTableOptionalColumn.BaseCatalogName))
                {
                    row[SchemaTableOptionalColumn.BaseCatalogName] = DBNull.Value;
                }
            }

            return schema;
        }

        /// <summary>
        /// The SQL CE type of a table column, from its declaration; expression columns (no base
        /// column) keep SQLite's own value types.
        /// </summary>
        private Type ColumnType(int ordinal)
        {
            if (_types == null)
            {
                var types = new Type[_inner.FieldCount];
                var schema = Wrap(() => _inner.GetSchemaTable());
                for (var i = 0; i < types.Length && i < schema.Rows.Count; i++)
                {
                    var row = schema.Rows[i];
                    if (string.IsNullOrEmpty(row[SchemaTableColumn.BaseColumnName] as string))
                    {
                        continue;
                    }

                    types[i] = SqlCeTypes.ColumnType(schema.Columns.Contains("DataTypeName")
                        ? row["DataTypeName"] as string
                        : _inner.GetDataTypeName(i));
                }

                _types = types;
            }

            return _types[ordinal];
        }

        private T Wrap<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException exception)
            {
                throw SqlCeException.From(exception);
            }
        }
    }
}
