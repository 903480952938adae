using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace NorvoFen.Data.Common
{
	/// <summary>
	/// Opens the SQL CE connections that an updater owns and keeps the list of those still open, so
	/// that the program can close them all on its exit (CloseAll), also when a project was not closed
	/// properly. A connection leaves the list when it is closed.
	/// </summary>
	public static class ConnectionPoolGuardingSqlCeConnection
	{
		private static readonly HashSet<SqlCeConnection> _openConnections = new HashSet<SqlCeConnection>();

		public static SqlCeConnection Open(string connectionString)
		{
			var connection = new SqlCeConnection { ConnectionString = connectionString };
			connection.StateChange += onStateChange;
			connection.Open();
			return connection;
		}

		public static void CloseAll()
		{
			SqlCeConnection[] connections;
			lock (_openConnections)
			{
				connections = new SqlCeConnection[_openConnections.Count];
				_openConnections.CopyTo(connections);
			}

			foreach (var connection in connections)
			{
				connection.Close();
			}
		}

		private static void onStateChange(object sender, StateChangeEventArgs e)
		{
			var connection = (SqlCeConnection)sender;
			lock (_openConnections)
			{
				if (e.CurrentState == ConnectionState.Open)
				{
					_openConnections.Add(connection);
				}
				else
				{
					_openConnections.Remove(connection);
				}
			}
		}
	}
}
