// Stand-in for SQL Server Compact's connection string builder: the SQL CE keywords the callers set.
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlCeConnectionStringBuilder()
        {
        }

        public SqlCeConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource
        {
            get => GetString("Data Source") ?? GetString("DataSource");
            set => this["Data Source"] = value;
        }

        /// <summary>"Read Write", "Read Only", "Exclusive" or "Shared Read".</summary>
        public string FileMode
        {
            get => GetString("File Mode") ?? "Read Write";
            set => this["File Mode"] = value;
        }

        public int FlushInterval
        {
            get => GetInt("Flush Interval", 10);
            set => this["Flush Interval"] = value;
        }

        public int MaxDatabaseSize
        {
            get => GetInt("Max Database Size", 256);
            set => this["Max Database Size"] = value;
        }

        public int MaxBufferSize
        {
            get => GetInt("Max Buffer Size", 640);
            set => this["Max Buffer Size"] = value;
        }

        public string Password
        {
            get => GetString("Password");
            set => this["Password"] = value;
        }

        internal bool IsReadOnlyFileMode
        {
            get
            {
                var mode = FileMode?.Replace(" ", string.Empty);
                return string.Equals(mode, "ReadOnly", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(mode, "SharedRead", StringComparison.OrdinalIgnoreCase);
            }
        }

        private string GetString(string key)
            => TryGetValue(key, out var value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;

        private int GetInt(string key, int defaultValue)
            => TryGetValue(key, out var value) && int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out var result)
                ? result
                : defaultValue;
    }
}
