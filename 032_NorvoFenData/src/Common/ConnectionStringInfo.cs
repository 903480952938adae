/*
 * Keeps a connection string, traces it with credential values masked, and picks a querier by
 * provider name. The constructor checks and stores the string, then logs a sanitized form through
 * sanitizeConnectionString, which asks isSensitiveConnectionStringKey about each key. Any provider
 * other than the two SqlClient names gets a DataSqlCeQuerier.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Sql;
using NorvoFen.Data.SqlCe;

namespace NorvoFen.Data.Common
{
	// *****************************************************

	public class ConnectionStringInfo
	{
		// *****************************************************

		public ConnectionStringInfo(SmartConnectionString connectionString)
		{
			// A null argument throws, but an empty connection string is accepted and only traced
			// as not usable for detecting the database type.
			if (connectionString == null)
				throw new ArgumentNullException(nameof(connectionString));

			// The "as" cast yields null if Clone returns another type, which is why the property
			// is nullable.
			ConnectionString = connectionString.Clone() as SmartConnectionString;

			if (!SmartConnectionString.IsNullOrEmpty(connectionString))
			{
				Trace.WriteLine("Using connection string (sanitized): ");
				Trace.WriteLine(sanitizeConnectionString(connectionString.ConnectionString));
			}
			else
			{
				Trace.TraceInformation("The database type cannot be detected from the passed connection string.");
			}
		}

		// *****************************************************

		public SmartConnectionString? ConnectionString { get; }

		// *****************************************************

		public virtual IDataQuerier CreateQuerierInstance()
		{
			// ToLowerInvariant makes the provider match case-insensitive; a null string or
			// provider name falls to the default arm.
			IDataQuerier? querier = ConnectionString?.ProviderName?.ToLowerInvariant() switch
			{
				"system.data.sqlclient" => new DataSqlQuerier(),
				"microsoft.data.sqlclient" => new DataSqlQuerier(),
				_ => new DataSqlCeQuerier(),
			};

			return querier;
		}

		private static string sanitizeConnectionString(string connectionString)
		{
			if (string.IsNullOrWhiteSpace(connectionString))
				return connectionString;

			try
			{
				// Parsing malformed text throws here, and the catch returns fixed text so the raw
				// string is never traced.
				var csb = new DbConnectionStringBuilder { ConnectionString = connectionString };

				// collect keys first and remove after iteration
				var keys = csb.Keys.Cast<object>().Select(k => k?.ToString()).Where(k => !string.IsNullOrWhiteSpace(k)).ToList();

				foreach (var key in keys)
				{
					// A matching key keeps its name but gets "***" as its value, e.g. Password=abc
					// becomes Password=***.
					if (isSensitiveConnectionStringKey(key!))
						csb[key!] = "***";
				}

				return csb.ConnectionString;
			}
			catch
			{
				return "(unable to sanitize connection string)";
			}
		}

		private static bool isSensitiveConnectionStringKey(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
				return false;

			// Keys are compared ignoring case, so "PWD" and "pwd" both match; user names are
			// masked as well as passwords and tokens.
			return key.Equals("Password", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("Pwd", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("Database Password", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("ssce:database password", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("User ID", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("UID", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("Access Token", StringComparison.OrdinalIgnoreCase)
				   || key.Equals("Token", StringComparison.OrdinalIgnoreCase);
		}
	}
}
