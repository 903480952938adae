// Stand-in for SQL Server Compact's SqlCeParameter and its collection: name, value and type of a
// parameter, handed to SQLite when the command runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter, ICloneable
    {
        private DbType? _dbType;
        private string _parameterName = string.Empty;
        private string _sourceColumn = string.Empty;

        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public SqlCeParameter(string name, SqlDbType dataType)
        {
            ParameterName = name;
            SqlDbType = dataType;
        }

        public override DbType DbType
        {
            get => _dbType ?? SqlCeTypes.InferDbType(Value);
            set => _dbType = value;
        }

        public SqlDbType SqlDbType
        {
            get => SqlCeTypes.ToSqlDbType(DbType);
            set => _dbType = SqlCeTypes.ToDbType(value);
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get => _parameterName;
            set => _parameterName = value ?? string.Empty;
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get => _sourceColumn;
            set => _sourceColumn = value ?? string.Empty;
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType() => _dbType = null;

        public SqlCeParameter Clone()
        {
            return new SqlCeParameter
            {
                _dbType = _dbType,
                Direction = Direction,
                IsNullable = IsNullable,
                ParameterName = ParameterName,
                Size = Size,
                SourceColumn = SourceColumn,
                SourceColumnNullMapping = SourceColumnNullMapping,
                SourceVersion = SourceVersion,
                Value = Value is ICloneable cloneable ? cloneable.Clone() : Value
            };
        }

        object ICloneable.Clone() => Clone();
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        public override int Count => _items.Count;

        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public new SqlCeParameter this[int index]
        {
            get => _items[index];
            set => _items[index] = value;
        }

        public new SqlCeParameter this[string parameterName]
        {
            get => _items[IndexOfChecked(parameterName)];
            set => _items[IndexOfChecked(parameterName)] = value;
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _items.Add(value ?? throw new ArgumentNullException(nameof(value)));
            return value;
        }

        public SqlCeParameter Add(string parameterName, object value) => Add(new SqlCeParameter(parameterName, value));

        public SqlCeParameter AddWithValue(string parameterName, object value) => Add(new SqlCeParameter(parameterName, value));

        public SqlCeParameter Add(string parameterName, SqlDbType type) => Add(new SqlCeParameter(parameterName, type));

        public override int Add(object value)
        {
            Add((SqlCeParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
        }

        public override void Clear() => _items.Clear();

        public override bool Contains(object value) => value is SqlCeParameter p && _items.Contains(p);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => _items.GetEnumerator();

        public override int IndexOf(object value) => value is SqlCeParameter p ? _items.IndexOf(p) : -1;

        public override int IndexOf(string parameterName)
        {
            var name = SqlCeDialect.ParameterName(parameterName);
            return _items.FindIndex(p => string.Equals(SqlCeDialect.ParameterName(p.ParameterName), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) => _items.Insert(index, (SqlCeParameter)value);

        public override void Remove(object value) => _items.Remove((SqlCeParameter)value);

        public override void RemoveAt(int index) => _items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOfChecked(parameterName));

        protected override DbParameter GetParameter(int index) => _items[index];

        protected override DbParameter GetParameter(string parameterName) => _items[IndexOfChecked(parameterName)];

        protected override void SetParameter(int index, DbParameter value) => _items[index] = (SqlCeParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOfChecked(parameterName)] = (SqlCeParameter)value;

        private int IndexOfChecked(string parameterName)
        {
            var index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException($"A SqlCeParameter with ParameterName '{parameterName}' is not contained by this SqlCeParameterCollection.");
            }

            return index;
        }
    }
}
