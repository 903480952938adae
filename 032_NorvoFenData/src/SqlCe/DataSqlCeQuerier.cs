/*
 * Specialises the shared querier for SQL Server Compact. It supplies the matching updater and
 * parameter collection, and drops columns, indexes and constraints after an existence check. It
 * also writes date and time values as CONVERT literals and builds file-based connection strings.
 * Index and constraint checks load every name from INFORMATION_SCHEMA views and match by name
 * alone, ignoring case. Flushing closes and reopens a connection that is open.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Base;
using NorvoFen.Data.Caching;

namespace NorvoFen.Data.SqlCe
{
    public sealed class DataSqlCeQuerier : BaseQuerier<SqlCeCommand, SqlCeConnection, SqlCeDataAdapter, SqlCeParameter>
    {
        public override IDataUpdater CreateUpdater() => new DataSqlCeUpdater(this);

        protected override void DoFlushDatabase(SqlCeConnection conn)
        {
            // disconnect/reconnect for making things really written
            if (conn.State.HasFlag(System.Data.ConnectionState.Open))
            {
                // A closed connection is left closed; an open one is cycled and returned to the
                // caller open again.
                conn.Close();
                conn.Open();
            }
        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside one bracket pair; a null name
        /// stays null.
        /// </summary>
        private static string EscapeIdentifier(string name) => name?.Replace("]", "]]");

        protected override void DropTableColumn(SqlCeConnection conn, string tableName, string columnName)
        {
            tableName = TrimQuotes(tableName);
            columnName = TrimQuotes(columnName);

            if (this.ContainsTableColumn(conn, tableName, columnName))
            {
                this.ExecuteNonQuery(conn, $"ALTER TABLE [{EscapeIdentifier(tableName)}] DROP COLUMN [{EscapeIdentifier(columnName)}]");
            }
        }

        protected override void DropIndex(SqlCeConnection conn, string tableName, string indexName)
        {
            tableName = TrimQuotes(tableName);
            indexName = TrimQuotes(indexName);

            if (this.ContainsIndex(conn, tableName, indexName))
            {
                // Compact syntax qualifies the index by its table as [table].[index].
                this.ExecuteNonQuery(conn, $"DROP INDEX [{EscapeIdentifier(tableName)}].[{EscapeIdentifier(indexName)}]");
            }
        }

        private string[] getConstraintNames(SqlCeConnection conn)
        {
            // A set keeps each name only once, since the same name can be read from both views
            // below.
            HashSet<string> l = new HashSet<string>();

            var tab2 = this.ExecuteTable(conn, "select * from INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS");

            if (tab2 != null)
            {
                foreach (System.Data.DataRow row in tab2.Rows)
                {
                    DBHelper.ReadField(out string x, row["CONSTRAINT_NAME"]);

                    if (x != null)
                    {
                        // Names are trimmed of surrounding spaces before they are stored for
                        // comparison.
                        l.Add(x.Trim());
                    }
                }
            }

            var tab3 = this.ExecuteTable(conn, "select * from INFORMATION_SCHEMA.TABLE_CONSTRAINTS");

            if (tab3 != null)
            {
                foreach (System.Data.DataRow row in tab3.Rows)
                {
                    DBHelper.ReadField(out string x, row["CONSTRAINT_NAME"]);

                    if (x != null)
                    {
                        l.Add(x.Trim());
                    }
                }
            }

            // No names gives null, which ContainsConstraint reads as not found.
            return l.Count > 0 ? l.ToArray() : null;
        }

        private string[] getIndexNames(SqlCeConnection conn)
        {
            var tab = this.ExecuteTable(conn, "select * from INFORMATION_SCHEMA.INDEXES");

            if (tab == null)
            {
                return null;
            }

            List<string> list = new List<string>();
            foreach (System.Data.DataRow row in tab.Rows)
            {
                // Rows whose INDEX_NAME reads as null are skipped.
                DBHelper.ReadField(out string x, row["INDEX_NAME"]);

                if (x != null)
                {
                    list.Add(x.Trim());
                }
            }

            // An empty list gives null, which ContainsIndex reads as not found.
            return list.Count > 0 ? list.ToArray() : null;
        }

        protected override bool ContainsConstraint(SqlCeConnection conn, string tableName, string constraintName)
        {
            constraintName = TrimQuotes(constraintName);
            // tableName takes no part here, so a constraint with this name on any table counts as
            // a match.
            string[] constraints = getConstraintNames(conn);
            // Matching ignores case, so FK_Orders matches fk_orders.
            return constraints != null && (constraints.Length > 0 && constraints.Any(c => string.Equals(c, constraintName, StringComparison.OrdinalIgnoreCase)));
        }

        protected override bool ContainsIndex(SqlCeConnection conn, string tableName, string indexName)
        {
            indexName = TrimQuotes(indexName);
            // As with constraints, the table is not considered and only the index name is
            // compared, ignoring case.
            string[] indexNames = getIndexNames(conn);
            return indexNames != null && (indexNames.Length > 0 && indexNames.Any(c => string.Equals(c, indexName, StringComparison.OrdinalIgnoreCase)));
        }

        protected override void DropConstraint(SqlCeConnection conn, string tableName, string constraintName)
        {
            tableName = TrimQuotes(tableName);
            constraintName = TrimQuotes(constraintName);

            if (this.ContainsConstraint(conn, tableName, constraintName))
            {
                // Runs through the base overload with null cache information.
                base.ExecuteNonQuery(conn, $"ALTER TABLE [{EscapeIdentifier(tableName)}] DROP CONSTRAINT [{EscapeIdentifier(constraintName)}]", (DataCacheInformation)null);
            }
        }

        public override IDataParameterCollection CreateParameterCollection(params DbParameter[] parameters)
        {
            return new DataSqlCeParameterCollection(parameters);
        }

        public override string FormatDateAndTime(DateTime dateToFormat)
        {
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Builds an ISO-style literal with zero-padded fields and milliseconds. For example,
            // hour 14, minute 5, second 9 and millisecond 7 give T14:05:09.007. The invariant
            // culture keeps the separators fixed.
            string fmt = " CONVERT(DATETIME,'{0}-{1:00}-{2:00}T{3:00}:{4:00}:{5:00}.{6:000}') ";
            return string.Format(invariantCulture, fmt,
                new object[]
                {
        dateToFormat.Year,
        dateToFormat.Month,
        dateToFormat.Day,
        dateToFormat.Hour,
        dateToFormat.Minute,
        dateToFormat.Second,
        dateToFormat.Millisecond
                });
        }

        public override string FormatDateOnly(DateTime dateToFormat)
        {
            // Writes the year followed by two-digit month and day with no separators, so month 3
            // and day 2 become 03 and 02.
            return string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                " CONVERT(DATETIME,'{0}{1:00}{2:00}') ",
                dateToFormat.Year,
                dateToFormat.Month,
                dateToFormat.Day);
        }

        public override string FormatTimeOnly(DateTime dateToFormat)
        {
            // Formats with the current culture. Each field is padded to two digits, so 9:05:07
            // gives 09:05:07.
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                " CONVERT(DATETIME,'{0:00}:{1:00}:{2:00}') ",
                dateToFormat.Hour,
                dateToFormat.Minute,
                dateToFormat.Second);
        }

        /// <summary>
        /// Returns the connection string suitable for accessing an SQL CE file.
        /// This function is helper function for using a CE file in the actual "DATA" portion of a project.
        /// </summary>
        /// <param name="databaseFilePath">The file path.</param>
        /// <param name="checkFileExists">if set to <c>true</c> [check file exists]].</param>
        /// <param name="flushInterval">The flush interval.</param>
        /// <param name="maxBufferSize">The maximum size of the buffer.</param>
        /// <returns>System.String.</returns>
        public static SmartConnectionString GetSqlCeFilePathConnectionString(string databaseFilePath, bool checkFileExists = true, int? flushInterval = null, int? maxBufferSize = null, bool isReadOnly = false)
        {
            // A null path always throws, whether or not the file check is requested.
            if (databaseFilePath is null)
            {
                throw new ArgumentNullException(nameof(databaseFilePath));
            }

            // The existence check can be switched off, for example for a file that is created
            // later.
            if (checkFileExists && !System.IO.File.Exists(databaseFilePath))
            {
                throw new System.IO.FileNotFoundException("SQL-CE-Datei wurde nicht gefunden.", databaseFilePath);
            }

            // Tags the built text with the Compact provider's invariant name as ProviderName.
            return new SmartConnectionString(MakeCsb(databaseFilePath, flushInterval, maxBufferSize, isReadOnly).ConnectionString, "System.Data.SqlServerCe");
        }

        public static SqlCeConnectionStringBuilder MakeCsb(string databaseFilePath, int? flushInterval, int? maxBufferSize, bool isReadOnly = false)
        {
            // Passes all four settings on unchanged, including null flush interval and buffer
            // size.
            return SqlCeConnectionStringHelper.MakeCsb(databaseFilePath, flushInterval, maxBufferSize, isReadOnly);
        }
    }
}
