/*
 * Wraps a connection string and an optional provider name in a value that cannot change after
 * construction. Equality, ordering and hashing all use an ordinal comparison of the connection
 * string text alone, so two instances that differ only in ProviderName count as equal.
 */
using System;
using System.Configuration;
using NorvoFen.Data.Common;

namespace NorvoFen.Data
{

    public class SmartConnectionString : ICloneable, IComparable, IComparable<SmartConnectionString>, IEquatable<SmartConnectionString>
    {
        public SmartConnectionString()
        {
        }

        public SmartConnectionString(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public SmartConnectionString(string connectionString, string providerName)
        {
            this.ConnectionString = connectionString;
            this.ProviderName = providerName;
        }

        public SmartConnectionString(ConnectionStringSettings connectionStringSettings)
        {
            this.ConnectionString = connectionStringSettings.ConnectionString;
            this.ProviderName = connectionStringSettings.ProviderName;
        }

        public SmartConnectionString(SmartConnectionString other)
        {
            // A null or empty source leaves both properties null, so copying an empty instance
            // drops its provider name as well.
            if (!IsNullOrEmpty(other))
            {
                this.ConnectionString = other.ConnectionString;
                this.ProviderName = other.ProviderName;
            }
        }

        /// <summary>
        /// True for both a null and an empty connection string.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(this.ConnectionString);

        public string ConnectionString { get; }

        public string ProviderName { get; }

        /// <summary>
        /// Builds a new info object on every read, so no result is kept between reads.
        /// </summary>
        public ConnectionStringInfo Info => new ConnectionStringInfo(this);

        public object Clone() => new SmartConnectionString(this);

        public int CompareTo(object obj) => this.CompareTo(obj as SmartConnectionString);

        /// <summary>
        /// Case-sensitive ordinal comparison of the text only. A null argument is compared as a
        /// null string, which sorts before every non-null string.
        /// </summary>
        public int CompareTo(SmartConnectionString other) => string.Compare(this.ConnectionString, other?.ConnectionString, StringComparison.Ordinal);

        public bool Equals(SmartConnectionString other) => this.CompareTo(other) == 0;

        public static bool IsNullOrEmpty(SmartConnectionString connectionString) => connectionString == null || connectionString.IsEmpty;

        public override string ToString() => this.ConnectionString;

        public override bool Equals(object obj) => this.Equals(obj as SmartConnectionString);

        /// <summary>
        /// A non-empty string hashes by its text, in step with Equals. An empty or null one falls
        /// back to the object's identity hash.
        /// </summary>
        public override int GetHashCode() => string.IsNullOrEmpty(this.ConnectionString) ? base.GetHashCode() : this.ConnectionString.GetHashCode();
    }
}
