/*
 * Opens an editable result set for a query against SQL Server and prepares it for writing back.
 * Open reuses the querier's external connection when one is available; otherwise it opens its own
 * connection from the stored connection string. In both cases it builds a command, adapter,
 * command builder and DataSet, and fills the DataSet with tracing around the fill. OnBeforeUpdate
 * copies the builder's generated commands, appends an @ID output set from SCOPE_IDENTITY(),
 * installs them on the adapter and disposes the builder. The RowUpdated handler then stores each
 * inserted row's identity in LastIdentityValue.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Base;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using IDataParameterCollection = NorvoFen.Data.Abstract.IDataParameterCollection;

namespace NorvoFen.Data.Sql
{
    internal sealed class DataSqlUpdater : BaseUpdater<SqlCommand, SqlConnection, SqlDataAdapter, SqlParameter>
    {
        public DataSqlUpdater(IDataQuerier associatedQuerier) : base(associatedQuerier)
        {
        }

        public override void Open(DataCacheInformation cacheInformation, string sql)
        {
            // Applies the cache information first, then opens the query the same way as the
            // overload without it.
            this.Initialize(cacheInformation);

            this.Open(sql);
        }

        public override void Open(DataCacheInformation cacheInformation, string sql, IDataParameterCollection parameters)
        {
            this.Initialize(cacheInformation);

            this.Open(sql, parameters);
        }

        public override void Open(string query)
        {
            // A null collection leaves the command without parameters.
            this.Open(query, null);
        }

        public override void Open(string sql, IDataParameterCollection parameters)
        {
            // If the querier has no external connection, or the querier itself is null, this is
            // null and a new connection is opened below.
            var conn = AssociatedQuerier?.ExternalConnectionProvider.IntelligentGetConnection<SqlConnection>();

            if (conn == null)
            {
                // A guard on the querier's lock object is built in both branches and handed over
                // together with the connection.
                var guard = new DataLockGuard(AssociatedQuerier?.LockObject);

                // A missing stored connection string becomes an empty string here.
                var connNew = new SqlConnection
                {
                    ConnectionString = this.ConnectionString?.ConnectionString ?? string.Empty
                };

                connNew.Open();

                // Passing true marks the new connection as owned by this updater, to be closed by
                // it. The external connection in the other branch is passed with false.
                Open(guard, connNew, true, sql, parameters);
            }
            else
            {
                var guard = new DataLockGuard(AssociatedQuerier?.LockObject);
                Open(guard, conn, false, sql, parameters);
            }
        }

        private void Open(DataLockGuard guard, DbConnection connection, bool mustCloseConnection, string sql, IDataParameterCollection parameters)
        {
            // The stored connection string follows an external connection in use; a connection
            // opened here was built from the stored value, which is kept as it is.
            if (!mustCloseConnection)
            {
                this.ConnectionString = new SmartConnectionString(connection?.ConnectionString);
            }

            this.AssignNewConnection(guard, connection, mustCloseConnection);
            // Placeholders are replaced before the command type is detected, so detection sees the
            // final text.
            sql = this.ReplaceQueryPlaceholders(sql);
            this.Command = new SqlCommand(sql, this.Connection)
            {
                CommandType = BaseQuerier<SqlCommand, SqlConnection, SqlDataAdapter, SqlParameter>.DetectCommandType(sql)
            };

            if (parameters != null)
            {
                // Each item is cast to SqlParameter as it is read, so a parameter of another
                // provider type throws InvalidCastException.
                foreach (SqlParameter parameter in parameters)
                {
                    this.Command.Parameters.Add(parameter);
                }
            }

            this.DataAdapter = new SqlDataAdapter(this.Command);

            // The handler reads @ID, which exists only once OnBeforeUpdate has installed the
            // extended commands.
            this.DataAdapter.RowUpdated += this.dataAdapter_RowUpdated;

            // The builder derives insert, update and delete statements from the select command. It
            // lives only until OnBeforeUpdate disposes it.
            this.CommandBuilder = new SqlCommandBuilder(this.DataAdapter);
            this.ApplySettingsToCommandBuilder();

            this.DataSet = new DataSet();

            // Traces once before and once after the fill. A failed fill is traced as an error and
            // rethrown unchanged, so the second trace is skipped.
            TraceSql(this.Command, true, GetTableFromDataSet(this.DataSet));
            try
            {
                this.DataAdapter.Fill(this.DataSet);
            }
            catch (Exception ex)
            {
                TraceSqlError(this.Command, ex);

                throw;
            }

            TraceSql(this.Command, false, GetTableFromDataSet(this.DataSet));
        }

        protected override void OnBeforeUpdate()
        {
            if (((SqlCommandBuilder)this.CommandBuilder)?.GetInsertCommand() is var insertCommand && insertCommand != null)
            {
                // Cloning keeps the appended text and parameter off the builder's own command.
                insertCommand = insertCommand.Clone();

                // SCOPE_IDENTITY() returns the identity created in the current scope. For example,
                // a new row given identity 42 leaves @ID at 42.
                insertCommand.CommandText = insertCommand.CommandText + " SET @ID = SCOPE_IDENTITY() ";
                var parameter = new SqlParameter
                {
                    Direction = ParameterDirection.Output,
                    Size = 4,
                    SqlDbType = SqlDbType.Int,
                    ParameterName = "@ID",
                    DbType = DbType.Int32
                };
                insertCommand.Parameters.Add(parameter);

                if (this.DataAdapter != null)
                {
                    this.DataAdapter.InsertCommand = insertCommand;
                }
            }

            // The update command receives the same suffix and @ID output parameter as the insert
            // command.
            if (((SqlCommandBuilder)this.CommandBuilder)?.GetUpdateCommand() is var updateCommand && updateCommand != null)
            {
                updateCommand = updateCommand.Clone();

                updateCommand.CommandText = updateCommand.CommandText + " SET @ID = SCOPE_IDENTITY() ";
                var parameter = new SqlParameter
                {
                    Direction = ParameterDirection.Output,
                    Size = 4,
                    SqlDbType = SqlDbType.Int,
                    ParameterName = "@ID",
                    DbType = DbType.Int32
                };
                updateCommand.Parameters.Add(parameter);

                if (this.DataAdapter != null)
                {
                    this.DataAdapter.UpdateCommand = updateCommand;
                }
            }

            // The delete command is extended in the same way, so all three adapter commands carry
            // @ID.
            if (((SqlCommandBuilder)this.CommandBuilder)?.GetDeleteCommand() is var deleteCommand && deleteCommand != null)
            {
                deleteCommand = deleteCommand.Clone();

                deleteCommand.CommandText = deleteCommand.CommandText + " SET @ID = SCOPE_IDENTITY() ";
                var parameter = new SqlParameter
                {
                    Direction = ParameterDirection.Output,
                    Size = 4,
                    SqlDbType = SqlDbType.Int,
                    ParameterName = "@ID",
                    DbType = DbType.Int32
                };
                deleteCommand.Parameters.Add(parameter);

                if (this.DataAdapter != null)
                {
                    this.DataAdapter.DeleteCommand = deleteCommand;
                }
            }

            // Disposing and clearing the builder means a second call finds no builder and changes
            // nothing.
            this.CommandBuilder?.Dispose();
            this.CommandBuilder = null;
        }

        private void dataAdapter_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            // Only inserts set LastIdentityValue; updated and deleted rows leave it as it was.
            if (e.StatementType == StatementType.Insert)
            {
                object value = e.Command.Parameters["@ID"].Value;
                // The value is parsed from its text. A null or DBNull value yields text that does
                // not parse, giving 0; 42 gives 42.
                this.LastIdentityValue = int.TryParse(value?.ToString(), out var i) ? i : 0;
            }
        }
    }
}
