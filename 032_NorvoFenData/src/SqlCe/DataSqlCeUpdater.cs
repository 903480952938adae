using System;
using System.Data;
using System.Data.Common;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Base;
using NorvoFen.Data.Caching;
using NorvoFen.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics.CodeAnalysis;
using IDataParameterCollection = NorvoFen.Data.Abstract.IDataParameterCollection;

namespace NorvoFen.Data.SqlCe
{
	// ******************************************

	internal sealed class DataSqlCeUpdater :
		BaseUpdater<SqlCeCommand, SqlCeConnection, SqlCeDataAdapter, SqlCeParameter>
	{
		// ******************************************

		public DataSqlCeUpdater(IDataQuerier? associatedQuerier)
			: base(associatedQuerier) { }

		// ******************************************

		/// <summary>
		/// Führt eine Abfrage durch, welche Änderungen protokolliert (INSERTs, UPDATEs oder DELETEs) 
		/// und speichert das Ergebnis in Cache.
		/// </summary>
		/// <param name="cacheInformation">Cache-Behandlung. <see cref="DataCacheInformation"/></param>
		/// <param name="sql">SQL-Abfrage.</param>
		/// <param name="parameters">SQL-Parameter.</param>
		/// <exception cref="DataErrorException">DataException, Enthält die ursprüngliche <see cref="Exception"/> in seinem <see cref="DataErrorException.InnerException"/>.</exception>
		public override void Open(
			DataCacheInformation cacheInformation,
			string sql,
			IDataParameterCollection? parameters)
		{
			// The cache settings are applied first, so they are in place when the query fills the
			// data set.
			Initialize(cacheInformation);
			Open(sql, parameters);
		}

		/// <summary>
		/// Führt eine Abfrage durch, welche Änderungen protokolliert (INSERTs, UPDATEs oder DELETEs) 
		/// und speichert das Ergebnis in Cache.
		/// </summary>
		/// <param name="cacheInformation">Cache-Behandlung. <see cref="DataCacheInformation"/></param>
		/// <param name="query">SQL-Abfrage.</param>
		/// <exception cref="DataErrorException">DataException, Enthält die ursprüngliche <see cref="Exception"/> in seinem <see cref="DataErrorException.InnerException"/>.</exception>
		public override void Open(
			DataCacheInformation cacheInformation,
			string query)
		{
			Initialize(cacheInformation);
			Open(query);
		}

		/// <summary>
		/// Führt eine Abfrage durch, welche Änderungen protokolliert (INSERTs, UPDATEs oder DELETEs) 
		/// und speichert das Ergebnis in Cache.
		/// </summary>
		/// <param name="query">SQL-Abfrage.</param>
		/// <exception cref="DataErrorException">DataException, Enthält die ursprüngliche <see cref="Exception"/> in seinem <see cref="DataErrorException.InnerException"/>.</exception>
		public override void Open(string query)
			=> Open(query, null);

		/// <summary>
		/// Führt eine Abfrage durch, welche Änderungen protokolliert (INSERTs, UPDATEs oder DELETEs) 
		/// und speichert das Ergebnis in Cache.
		/// </summary>
		/// <param name="sql">SQL-Abfrage.</param>
		/// <param name="parameters">SQL-Parameter.</param>
		/// <exception cref="DataErrorException">DataException, Enthält die ursprüngliche <see cref="Exception"/> in seinem <see cref="DataErrorException.InnerException"/>.</exception>
		public override void Open(string sql, IDataParameterCollection? parameters)
		{
			// ist ein externer Verbinder vorhanden?
			var externalConnection = AssociatedQuerier?.ExternalConnectionProvider.IntelligentGetConnection<SqlCeConnection>();
			if (externalConnection != null) // klappt auch ohne interne Lock-Behandlung, aber besser ist es...
			{
				// The lock is taken even for an external connection, so all access through the
				// same querier is serialized.
				var dlg = new DataLockGuard(AssociatedQuerier?.LockObject);
				Open(dlg, externalConnection, false, sql, parameters);
			}
			else
			{
				// ein eigenes Connection Objekt wird erstellt
				var dlg = new DataLockGuard(AssociatedQuerier?.LockObject);
				// A missing connection string becomes an empty string here rather than null.
				var connection = ConnectionPoolGuardingSqlCeConnection.Open(ConnectionString?.ConnectionString ?? String.Empty);
				// This connection was created here, so the updater owns it and must close it. An
				// external connection is passed with false and stays open for its provider.
				Open(dlg, connection, true, sql, parameters);
			}
		}

		private void Open(DataLockGuard guard, DbConnection? connection, bool mustCloseConnection, string sql, IDataParameterCollection? parameters)
		{
			// The stored connection string is replaced by the one the connection actually uses.
			ConnectionString = new SmartConnectionString(connection?.ConnectionString);

			AssignNewConnection(guard, connection, mustCloseConnection);

			sql = ReplaceQueryPlaceholders(sql);
			// Connection is expected to be set to a SqlCeConnection by AssignNewConnection above.
			Command = new SqlCeCommand(sql, (SqlCeConnection)Connection!)
			{
				CommandType = DetectCommandType(sql)
			};

			// Each parameter is cast to SqlCeParameter by the foreach, so any other parameter type
			// throws InvalidCastException.
			if (parameters != null)
				foreach (SqlCeParameter? parameter in parameters)
					Command.Parameters.Add(parameter);

			DataAdapter = new SqlCeDataAdapter(Command);
			// The handler is attached before any Update can run, so every inserted row reports its
			// identity.
			DataAdapter.RowUpdated += dataAdapter_RowUpdated;
			// The command builder derives the INSERT, UPDATE and DELETE commands from the
			// adapter's select command.
			CommandBuilder = new SqlCeCommandBuilder((SqlCeDataAdapter)DataAdapter);

			ApplySettingsToCommandBuilder();

			DataSet = new DataSet();

			// The query is traced before and after the fill. A failed fill is traced and rethrown
			// with its original stack.
			TraceSql(Command, true, GetTableFromDataSet(DataSet));
			try
			{
				DataAdapter.Fill(DataSet);
			}
			catch (Exception ex)
			{
				TraceSqlError(Command, ex);
				throw;
			}
			TraceSql(Command, false, GetTableFromDataSet(DataSet));
		}

		private void dataAdapter_RowUpdated(object sender, SqlCeRowUpdatedEventArgs e)
		{
			// Uses (SELECT CAST(@@IDENTITY AS BIGINT) AS [Id]) for querieng the newly inserted Identity/Autoincrement value
			// https://msdn.microsoft.com/en-us/library/ms187342.aspx
			// Insert / RowInserted is called once for every new row inserted, so this will be called once per inserted row in a batch
			if (e.StatementType == StatementType.Insert)
			{
				// @@IDENTITY is scoped to the connection, so it must run on the same connection
				// that executed the insert.
				using var cmd = new SqlCeCommand("SELECT CAST(@@IDENTITY AS BIGINT) AS [Id]", e.Command.Connection);
				var result = cmd.ExecuteScalar();
				if (result == null || result == DBNull.Value)
				{
					// If there is no identity value, for example for a table without an identity
					// column, the result is 0.
					LastIdentityValue = 0;
					return;
				}

				// A value beyond the Int32 range fails to parse and also yields 0.
				if (Int32.TryParse(result.ToString(), out var identity))
				{
					LastIdentityValue = identity;
				}
				else
				{
					LastIdentityValue = 0;
				}
			}
		}
	}

	// *****************************************************

	internal static class SqlCeConnectionStringHelper
	{
		// *****************************************************

		public static SqlCeConnectionStringBuilder MakeCsb(
			string databaseFilePath,
			int? flushInterval = null,
			int? maxBufferSize = null,
			bool isReadOnly = false)
		{
			if (databaseFilePath == null)
				throw new ArgumentNullException(nameof(databaseFilePath));


			// A null or non-positive interval becomes 1, so 0 and -5 both give 1.
			int tflushInterval = (flushInterval == null || flushInterval <= 0) ? 1 : flushInterval.Value;

			SqlCeConnectionStringBuilder csb = new SqlCeConnectionStringBuilder
			{
				DataSource = databaseFilePath,
				FileMode = isReadOnly ? "read only" : "read write",
				FlushInterval = tflushInterval,
				MaxDatabaseSize = 4091
			};

			// The buffer size is set only when it is positive; otherwise the provider default
			// stays.
			if (maxBufferSize != null && maxBufferSize > 0)
				csb.MaxBufferSize = maxBufferSize.Value;

			return csb;
		}
	}
}
