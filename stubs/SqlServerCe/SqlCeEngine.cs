// Stand-in for SQL Server Compact's SqlCeEngine: creates, verifies, compacts and repairs the database
// file, done with SQLite (integrity_check, VACUUM INTO, and a row-by-row copy that steps over
// damaged pages).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine()
        {
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        private string DataSource => new SqlCeConnectionStringBuilder(LocalConnectionString).DataSource;

        public void CreateDatabase()
        {
            var path = DataSource;
            if (File.Exists(path))
            {
                throw new SqlCeException($"The database file already exists. [ File name = {path} ]", 25114);
            }

            using var connection = SqlCeConnection.OpenSqlite(path, SqliteOpenMode.ReadWriteCreate);
            using var command = connection.CreateCommand();
            // Writes the file header, so that the new file is a database and not an empty file.
            command.CommandText = "PRAGMA user_version = 0; CREATE TABLE [__SqlCeCreate] (x INT); DROP TABLE [__SqlCeCreate];";
            command.ExecuteNonQuery();
        }

        public bool Verify() => Verify(VerifyOption.Default);

        /// <summary>
        /// Default checks the pages (SQLite's quick_check); Enhanced also checks every index
        /// against its table (integrity_check). A file that cannot be opened throws.
        /// </summary>
        public bool Verify(VerifyOption option)
        {
            var path = DataSource;
            using var connection = SqlCeConnection.OpenSqlite(path, SqliteOpenMode.ReadOnly);
            using var command = connection.CreateCommand();
            command.CommandText = option == VerifyOption.Enhanced ? "PRAGMA integrity_check" : "PRAGMA quick_check";
            try
            {
                using var reader = command.ExecuteReader();
                var ok = true;
                while (reader.Read())
                {
                    ok &= string.Equals(reader.GetString(0), "ok", StringComparison.OrdinalIgnoreCase);
                }

                return ok;
            }
            catch (SqliteException exception) when (exception.SqliteErrorCode == 11 || exception.SqliteErrorCode == 26)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a compacted copy to the database of <paramref name="connectionString"/>, or
        /// compacts the file in place when it is null.
        /// </summary>
        public void Compact(string connectionString)
        {
            var source = DataSource;
            var destination = string.IsNullOrEmpty(connectionString) ? null : new SqlCeConnectionStringBuilder(connectionString).DataSource;
            if (destination != null && File.Exists(destination))
            {
                throw new SqlCeException($"The database file already exists. [ File name = {destination} ]", 25114);
            }

            using var connection = SqlCeConnection.OpenSqlite(source, destination == null ? SqliteOpenMode.ReadWrite : SqliteOpenMode.ReadOnly);
            using var command = connection.CreateCommand();
            command.CommandText = destination == null ? "VACUUM" : "VACUUM INTO @destination";
            if (destination != null)
            {
                command.Parameters.AddWithValue("@destination", destination);
            }

            try
            {
                command.ExecuteNonQuery();
            }
            catch (SqliteException exception)
            {
                throw SqlCeException.From(exception, source);
            }
        }

        public void Shrink() => Compact(null);

        /// <summary>
        /// Writes the repaired database to the database of <paramref name="connectionString"/> (in
        /// place when it is null). A sound file is copied whole; from a damaged one every table is
        /// copied row by row, stepping over rows that cannot be read: RecoverAllOrFail then fails,
        /// the other options keep the rows that could be read. Indexes are built anew.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            var source = DataSource;
            var destination = string.IsNullOrEmpty(connectionString) ? null : new SqlCeConnectionStringBuilder(connectionString).DataSource;
            var target = destination ?? source + ".repair-" + Guid.NewGuid().ToString("N") + ".tmp";
            if (File.Exists(target))
            {
                throw new SqlCeException($"The database file already exists. [ File name = {target} ]", 25114);
            }

            try
            {
                using (var sourceConnection = SqlCeConnection.OpenSqlite(source, SqliteOpenMode.ReadOnly))
                {
                    if (IsSound(sourceConnection))
                    {
                        using var vacuum = sourceConnection.CreateCommand();
                        vacuum.CommandText = "VACUUM INTO @destination";
                        vacuum.Parameters.AddWithValue("@destination", target);
                        vacuum.ExecuteNonQuery();
                    }
                    else
                    {
                        CopyRecoverable(sourceConnection, target, options);
                    }
                }

                if (destination == null)
                {
                    File.Copy(target, source, true);
                    File.Delete(target);
                }
            }
            catch (SqliteException exception)
            {
                TryDelete(target);
                throw SqlCeException.From(exception, source);
            }
            catch
            {
                TryDelete(target);
                throw;
            }
        }

        public void Dispose()
        {
        }

        private static bool IsSound(SqliteConnection connection)
        {
            try
            {
                using var command = connection.CreateCommand();
                command.CommandText = "PRAGMA integrity_check";
                using var reader = command.ExecuteReader();
                var ok = true;
                while (reader.Read())
                {
                    ok &= reader.GetString(0) == "ok";
                }

                return ok;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        private static void CopyRecoverable(SqliteConnection source, string target, RepairOption options)
        {
            var objects = new List<(string Type, string Name, string Sql)>();
            using (var command = source.CreateCommand())
            {
                command.CommandText = "SELECT type, name, sql FROM sqlite_master WHERE sql IS NOT NULL ORDER BY rowid";
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    objects.Add((reader.GetString(0), reader.GetString(1), reader.GetString(2)));
                }
            }

            var lostRows = false;
            using var destination = SqlCeConnection.OpenSqlite(target, SqliteOpenMode.ReadWriteCreate);
            using (var transaction = destination.BeginTransaction())
            {
                foreach (var table in objects.Where(o => o.Type == "table" && !o.Name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase)))
                {
                    Execute(destination, transaction, table.Sql);
                    lostRows |= !CopyRows(source, destination, transaction, table.Name);
                }

                if (objects.Any(o => o.Name == "sqlite_sequence"))
                {
                    lostRows |= !CopySequence(source, destination, transaction);
                }

                if (lostRows && options == RepairOption.RecoverAllOrFail)
                {
                    throw new SqlCeException("The database is corrupted and not all rows could be recovered; the repair with RecoverAllOrFail was stopped.", 25017);
                }

                foreach (var item in objects.Where(o => o.Type != "table"))
                {
                    try
                    {
                        Execute(destination, transaction, item.Sql);
                    }
                    catch (SqliteException) when (options != RepairOption.RecoverAllOrFail)
                    {
                        // An index that the recovered rows no longer satisfy is left out.
                    }
                }

                transaction.Commit();
            }
        }

        private static void Execute(SqliteConnection connection, SqliteTransaction transaction, string sql)
        {
            using var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        /// <summary>Copies the readable rows in rowid order; false when rows had to be skipped.</summary>
        private static bool CopyRows(SqliteConnection source, SqliteConnection destination, SqliteTransaction transaction, string table)
        {
            var quoted = "[" + table.Replace("]", "]]") + "]";
            var complete = true;
            long? last = null;
            using var insert = destination.CreateCommand();
            insert.Transaction = transaction;

            while (true)
            {
                try
                {
                    using var select = source.CreateCommand();
                    select.CommandText = last == null ? $"SELECT rowid, * FROM {quoted} ORDER BY rowid" : $"SELECT rowid, * FROM {quoted} WHERE rowid > @last ORDER BY rowid";
                    if (last != null)
                    {
                        select.Parameters.AddWithValue("@last", last.Value);
                    }

                    using var reader = select.ExecuteReader();
                    while (reader.Read())
                    {
                        if (insert.Parameters.Count == 0)
                        {
                            var names = Enumerable.Range(1, reader.FieldCount - 1).Select(i => "[" + reader.GetName(i).Replace("]", "]]") + "]");
                            insert.CommandText = $"INSERT INTO {quoted} ({string.Join(", ", names)}) VALUES ({string.Join(", ", Enumerable.Range(1, reader.FieldCount - 1).Select(i => "@c" + i))})";
                            for (var i = 1; i < reader.FieldCount; i++)
                            {
                                insert.Parameters.Add(new SqliteParameter("@c" + i, null));
                            }
                        }

                        var rowid = reader.GetInt64(0);
                        for (var i = 1; i < reader.FieldCount; i++)
                        {
                            insert.Parameters[i - 1].Value = reader.GetValue(i);
                        }

                        try
                        {
                            insert.ExecuteNonQuery();
                        }
                        catch (SqliteException exception) when (exception.SqliteErrorCode == 19)
                        {
                            // A damaged row that breaks a constraint is not taken over.
                            complete = false;
                        }

                        last = rowid;
                    }

                    return complete;
                }
                catch (SqliteException exception) when (exception.SqliteErrorCode == 11 || exception.SqliteErrorCode == 26)
                {
                    complete = false;
                    var next = NextReadable(source, quoted, last ?? long.MinValue);
                    if (next == null)
                    {
                        return false;
                    }

                    last = next;
                }
            }
        }

        /// <summary>
        /// The smallest rowid after <paramref name="after"/> from which the table can be read
        /// again: steps of doubling size find a readable position past the damage, and a binary
        /// search then comes back to where the damage ends.
        /// </summary>
        private static long? NextReadable(SqliteConnection source, string quoted, long after)
        {
            bool CanSeek(long from)
            {
                try
                {
                    using var command = source.CreateCommand();
                    command.CommandText = $"SELECT rowid FROM {quoted} WHERE rowid > @from ORDER BY rowid LIMIT 1";
                    command.Parameters.AddWithValue("@from", from);
                    command.ExecuteScalar();
                    return true;
                }
                catch (SqliteException)
                {
                    return false;
                }
            }

            var step = 1L;
            long readable;
            while (true)
            {
                readable = step > long.MaxValue - after ? long.MaxValue : after + step;
                if (CanSeek(readable))
                {
                    break;
                }

                if (readable == long.MaxValue)
                {
                    return null;
                }

                step = step > long.MaxValue / 2 ? long.MaxValue : step * 2;
            }

            var low = after;
            var high = readable;
            while (high - low > 1)
            {
                var middle = low + (high - low) / 2;
                if (CanSeek(middle))
                {
                    high = middle;
                }
                else
                {
                    low = middle;
                }
            }

            return high;
        }

        private static bool CopySequence(SqliteConnection source, SqliteConnection destination, SqliteTransaction transaction)
        {
            try
            {
                using var select = source.CreateCommand();
                select.CommandText = "SELECT name, seq FROM sqlite_sequence";
                using var reader = select.ExecuteReader();
                while (reader.Read())
                {
                    using var update = destination.CreateCommand();
                    update.Transaction = transaction;
                    update.CommandText = "DELETE FROM sqlite_sequence WHERE name = @name; INSERT INTO sqlite_sequence (name, seq) VALUES (@name, @seq)";
                    update.Parameters.AddWithValue("@name", reader.GetString(0));
                    update.Parameters.AddWithValue("@seq", reader.GetInt64(1));
                    update.ExecuteNonQuery();
                }

                return true;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        private static void TryDelete(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
