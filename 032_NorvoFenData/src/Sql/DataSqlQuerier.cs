/*
 * Specialises the shared querier for SQL Server. It supplies the matching parameter collection and
 * updater, lists base tables, and drops columns, indexes and constraints only after an existence
 * check against the same connection. Names are stripped of quotes, then bracketed with
 * EscapeIdentifier. Date and time formatting goes to DBHelper's SQL Server helpers, and flushing
 * does no work for this provider.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Base;
using NorvoFen.Data.Caching;

namespace NorvoFen.Data.Sql
{
    public sealed class DataSqlQuerier : BaseQuerier<SqlCommand, SqlConnection, SqlDataAdapter, SqlParameter>
    {
        public override IDataParameterCollection CreateParameterCollection(params DbParameter[] parameters) => new DataSqlParameterCollection(parameters);

        /// <summary>
        /// Passes itself in, so the updater reaches the external connection provider and lock
        /// object through this querier.
        /// </summary>
        public override IDataUpdater CreateUpdater() => new DataSqlUpdater(this);

        protected override void DoFlushDatabase(SqlConnection conn)
        {
        }

        protected override string[] CoreGetTableNames(SqlConnection conn)
        {
            // Only base tables are read, so views are excluded. Rows arrive sorted by table name.
            var dataTable = this.ExecuteTable(conn, @"SELECT * 
FROM INFORMATION_SCHEMA.TABLES
WHERE TABLE_TYPE = 'BASE TABLE'
ORDER BY TABLE_TYPE, TABLE_NAME");

            if (dataTable == null)
            {
                return null;
            }

            List<string> names = new List<string>();

            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                DBHelper.ReadField(out string tableName, dataRow["TABLE_NAME"]);
                names.Add(tableName);
            }

            // An empty list gives null, the same as a missing table, so callers must check for
            // null rather than for length.
            return names.Count > 0 ? names.ToArray() : null;
        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside one bracket pair. For example, a]b
        /// becomes [a]]b]. A null name stays null.
        /// </summary>
        private static string EscapeIdentifier(string name) => name?.Replace("]", "]]");

        protected override void DropTableColumn(SqlConnection conn, string tableName, string columnName)
        {
            // Quotes are stripped before both the existence check and the bracketed SQL, so quoted
            // and unquoted names behave alike.
            tableName = TrimQuotes(tableName);
            columnName = TrimQuotes(columnName);

            // An absent column is skipped, so a repeated call issues no SQL.
            if (this.ContainsTableColumn(conn, tableName, columnName))
            {
                this.ExecuteNonQuery(conn, $"ALTER TABLE [{EscapeIdentifier(tableName)}] DROP COLUMN [{EscapeIdentifier(columnName)}]");
            }
        }

        protected override void DropIndex(SqlConnection conn, string tableName, string indexName)
        {
            tableName = TrimQuotes(tableName);
            indexName = TrimQuotes(indexName);

            if (this.ContainsIndex(conn, tableName, indexName))
            {
                // SQL Server syntax names the index first and its table after ON.
                this.ExecuteNonQuery(conn, $"DROP INDEX [{EscapeIdentifier(indexName)}] ON [{EscapeIdentifier(tableName)}]");
            }
        }

        protected override bool ContainsConstraint(SqlConnection conn, string tableName, string constraintName)
        {
            tableName = TrimQuotes(tableName);
            constraintName = TrimQuotes(constraintName);

            // Four null restrictions fetch every index in the catalogue. Table and name are then
            // matched in the loop, ignoring case.
            var schemaIndexes = conn.GetSchema("Indexes", new string[4]);

            // ReSharper disable once LoopCanBePartiallyConvertedToQueryUsingAnySomething
            foreach (System.Data.DataRow row in schemaIndexes.Rows)
            {
                DBHelper.ReadField(out string tableNameR, row["TABLE_NAME"]);
                DBHelper.ReadField(out string contraintNameR, row["CONSTRAINT_NAME"]);

                if (string.Compare(tableNameR, tableName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(contraintNameR, constraintName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            // A name not found among the indexes is then sought among the foreign keys, so
            // index-backed keys and foreign keys both count as constraints.
            var schemaForeignKeys = conn.GetSchema("ForeignKeys", new string[4]);

            // ReSharper disable once LoopCanBePartiallyConvertedToQueryUsingAnySomething
            foreach (System.Data.DataRow row in schemaForeignKeys.Rows)
            {
                DBHelper.ReadField(out string tableNameR, row["TABLE_NAME"]);
                DBHelper.ReadField(out string contraintNameR, row["CONSTRAINT_NAME"]);

                if (string.Compare(tableNameR, tableName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(contraintNameR, constraintName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        protected override bool ContainsIndex(SqlConnection conn, string tableName, string indexName)
        {
            tableName = TrimQuotes(tableName);
            indexName = TrimQuotes(indexName);

            var schemaIndexes = conn.GetSchema("Indexes", new string[4]);

            // ReSharper disable once LoopCanBePartiallyConvertedToQueryUsingAnySomething
            foreach (System.Data.DataRow row in schemaIndexes.Rows)
            {
                DBHelper.ReadField(out string tableNameR, row["TABLE_NAME"]);
                // The schema row gives the index name in its CONSTRAINT_NAME column.
                DBHelper.ReadField(out string indexNameR, row["CONSTRAINT_NAME"]);

                if (string.Compare(tableNameR, tableName, StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(indexNameR, indexName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        protected override void DropConstraint(SqlConnection conn, string tableName, string constraintName)
        {
            tableName = TrimQuotes(tableName);
            constraintName = TrimQuotes(constraintName);

            // Only an existing constraint is dropped, so a missing one raises no error.
            if (this.ContainsConstraint(conn, tableName, constraintName))
            {
                this.ExecuteNonQuery(conn, $"ALTER TABLE [{EscapeIdentifier(tableName)}] DROP CONSTRAINT [{EscapeIdentifier(constraintName)}]");
            }
        }

        public override string FormatDateAndTime(DateTime dateToFormat)
        {
            // The literal text comes entirely from DBHelper, as it does for the two formatters
            // below.
            return DBHelper.FormatSqlServerDateAndTime(dateToFormat);
        }

        public override string FormatDateOnly(DateTime dateToFormat)
        {
            return DBHelper.FormatSqlServerDateOnly(dateToFormat);
        }

        public override string FormatTimeOnly(DateTime dateToFormat)
        {
            return DBHelper.FormatSqlServerTimeOnly(dateToFormat);
        }
    }
}
