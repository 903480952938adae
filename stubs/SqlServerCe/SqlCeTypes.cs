// Part of the SQL Server Compact stand-in: maps SQL CE column types onto SQLite's storage and back,
// so that tables read through the stand-in carry the .NET types SQL CE gives (int, bool, DateTime,
// Guid, decimal, ...).
using System.Globalization;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeTypes
    {
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        /// <summary>The .NET type of a column declared with a SQL CE type name; null for none.</summary>
        public static Type ColumnType(string declaredType)
        {
            if (string.IsNullOrWhiteSpace(declaredType))
            {
                return null;
            }

            var name = declaredType.Trim().ToUpperInvariant();
            var paren = name.IndexOf('(');
            if (paren >= 0)
            {
                name = name.Substring(0, paren).Trim();
            }

            switch (name)
            {
                case "INT":
                case "INTEGER":
                    return typeof(int);
                case "BIGINT":
                    return typeof(long);
                case "SMALLINT":
                    return typeof(short);
                case "TINYINT":
                    return typeof(byte);
                case "BIT":
                    return typeof(bool);
                case "NVARCHAR":
                case "NCHAR":
                case "NTEXT":
                case "VARCHAR":
                case "CHAR":
                case "TEXT":
                case "NATIONAL CHARACTER VARYING":
                    return typeof(string);
                case "DATETIME":
                case "DATE":
                    return typeof(DateTime);
                case "FLOAT":
                case "DOUBLE":
                    return typeof(double);
                case "REAL":
                    return typeof(float);
                case "MONEY":
                case "NUMERIC":
                case "DECIMAL":
                    return typeof(decimal);
                case "UNIQUEIDENTIFIER":
                    return typeof(Guid);
                case "IMAGE":
                case "VARBINARY":
                case "BINARY":
                case "ROWVERSION":
                case "BLOB":
                    return typeof(byte[]);
                default:
                    return null;
            }
        }

        /// <summary>A value read from SQLite, in the column's .NET type.</summary>
        public static object FromStorage(object value, Type type)
        {
            if (value == null || value is DBNull || type == null || type.IsInstanceOfType(value))
            {
                return value ?? DBNull.Value;
            }

            var invariant = CultureInfo.InvariantCulture;
            if (type == typeof(bool))
            {
                return value is string s ? s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(value, invariant) != 0;
            }

            if (type == typeof(DateTime))
            {
                return value is string text ? DateTime.Parse(text, invariant, DateTimeStyles.None) : DateTime.FromOADate(Convert.ToDouble(value, invariant));
            }

            if (type == typeof(Guid))
            {
                return value is byte[] bytes ? new Guid(bytes) : Guid.Parse(Convert.ToString(value, invariant));
            }

            if (type == typeof(string))
            {
                return value is byte[] raw ? Text.Encoding.UTF8.GetString(raw) : Convert.ToString(value, invariant);
            }

            if (type == typeof(byte[]))
            {
                return Text.Encoding.UTF8.GetBytes(Convert.ToString(value, invariant));
            }

            return Convert.ChangeType(value, type, invariant);
        }

        /// <summary>A parameter value in the form SQLite stores and compares it.</summary>
        public static object ToStorage(object value, DbType dbType)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return DBNull.Value;
                case string s when dbType == DbType.Guid:
                    return Guid.Parse(s).ToByteArray();
                case Guid g:
                    return g.ToByteArray();
                case bool b:
                    return b ? 1L : 0L;
                case DateTime d:
                    return d.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                case DateTimeOffset o:
                    return o.DateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                case TimeSpan t:
                    return t.ToString("c", CultureInfo.InvariantCulture);
                case char c:
                    return c.ToString();
                case Enum e:
                    return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                case decimal m:
                    return (double)m;
                default:
                    return value;
            }
        }

        public static DbType InferDbType(object value)
        {
            switch (value)
            {
                case int _: return DbType.Int32;
                case long _: return DbType.Int64;
                case short _: return DbType.Int16;
                case byte _: return DbType.Byte;
                case bool _: return DbType.Boolean;
                case DateTime _: return DbType.DateTime;
                case double _: return DbType.Double;
                case float _: return DbType.Single;
                case decimal _: return DbType.Decimal;
                case Guid _: return DbType.Guid;
                case byte[] _: return DbType.Binary;
                default: return DbType.String;
            }
        }

        public static SqlDbType ToSqlDbType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.Int32: return SqlDbType.Int;
                case DbType.Int64: return SqlDbType.BigInt;
                case DbType.Int16: return SqlDbType.SmallInt;
                case DbType.Byte: return SqlDbType.TinyInt;
                case DbType.Boolean: return SqlDbType.Bit;
                case DbType.DateTime: return SqlDbType.DateTime;
                case DbType.Double: return SqlDbType.Float;
                case DbType.Single: return SqlDbType.Real;
                case DbType.Decimal:
                case DbType.Currency: return SqlDbType.Money;
                case DbType.Guid: return SqlDbType.UniqueIdentifier;
                case DbType.Binary: return SqlDbType.Image;
                default: return SqlDbType.NVarChar;
            }
        }

        public static DbType ToDbType(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.DateTime: return DbType.DateTime;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Money:
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Image:
                case SqlDbType.VarBinary:
                case SqlDbType.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }
    }
}
