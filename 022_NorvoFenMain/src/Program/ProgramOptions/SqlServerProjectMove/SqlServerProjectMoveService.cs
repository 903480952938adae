/*
 * Helpers for moving a project to SQL Server. They find server instances through the SQL Browser
 * client, list the non-system databases on a server, create a database, check a proposed database
 * name, and test whether a source connection string targets the same server and database as a
 * destination builder. Each method that talks to a server does its work synchronously inside
 * Task.Run. It checks the cancellation token before starting and again inside its loop, where it
 * has one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using NorvoFen.Data;
using NorvoFen.Main.Tools.SqlBrowserClient;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

public static class SqlServerProjectMoveService
{
    public const string PersistenceServerNameKey = "SqlServerProjectMoveWizard.Sql.ServerName";
    public const string PersistenceAuthenticationKey = "SqlServerProjectMoveWizard.Sql.Authentication";
    public const string PersistenceUserNameKey = "SqlServerProjectMoveWizard.Sql.UserName";
    public const string PersistencePasswordKey = "SqlServerProjectMoveWizard.Sql.Password";
    public const string PersistenceDatabaseKey = "SqlServerProjectMoveWizard.Sql.Database";

    /// <summary>
    /// Names hidden from database listings and refused as new database names. Matching ignores
    /// case.
    /// </summary>
    private static readonly string[] SystemDatabaseNames = { "master", "model", "msdb", "tempdb" };

    public static Task<IReadOnlyList<string>> GetServerNamesAsync(CancellationToken cancellationToken)
    {
        return Task.Run<IReadOnlyList<string>>(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();

            List<SqlInstance> sqlServers = new SqlBrowserClient().GetInstances();
            List<string> serverNames = new List<string>();
            // Each instance tuple is deconstructed, but only the server and instance names are
            // used.
            foreach ((string serverName, string instanceName, bool isClustered, string version, int port, string tcp)
                     in sqlServers)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (string.IsNullOrWhiteSpace(serverName))
                {
                    continue;
                }

                // A default instance gives just the server name. A named instance gives
                // "server\instance", for example HOST and SQLEXPRESS become "HOST\SQLEXPRESS".
                serverNames.Add(
                    string.IsNullOrEmpty(instanceName)
                        ? serverName
                        : serverName + "\\" + instanceName);
            }

            // Sorting happens before Distinct, and Distinct keeps the first of each group. So the
            // result stays sorted, and entries that differ only in case collapse to whichever one
            // sorted first.
            serverNames.Sort(StringComparer.OrdinalIgnoreCase);
            return serverNames.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }, cancellationToken);
    }

    public static Task<IReadOnlyList<string>> GetDatabaseNamesAsync(
        SqlConnectionStringBuilder connectionStringBuilder,
        CancellationToken cancellationToken)
    {
        return Task.Run<IReadOnlyList<string>>(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();

            List<string> names = new List<string>();
            using SqlConnection openConnection = new SqlConnection(connectionStringBuilder.ConnectionString);
            openConnection.Open();
            // GetSchema("Databases") loads every row into an in-memory table. That lets the
            // connection close before the rows are filtered.
            System.Data.DataTable databaseInformation = openConnection.GetSchema("Databases");
            openConnection.Close();

            foreach (System.Data.DataRow row in databaseInformation.Rows)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The direct cast needs database_name to hold a string. A DBNull value would throw
                // here.
                string databaseName = (string)row["database_name"];
                if (!IsSystemDatabaseName(databaseName))
                {
                    names.Add(databaseName);
                }
            }

            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names.ToArray();
        }, cancellationToken);
    }

    public static Task CreateDatabaseAsync(
        SqlConnectionStringBuilder connectionStringBuilder,
        string databaseName,
        CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();

            using SqlConnection openConnection = new SqlConnection(connectionStringBuilder.ConnectionString);
            openConnection.Open();
            using SqlCommand command = openConnection.CreateCommand();
            // The name is trimmed and each "]" is doubled so it stays inside the bracket-quoted
            // identifier, for example a]b becomes [a]]b].
            command.CommandText = "CREATE DATABASE [" + databaseName.Trim().Replace("]", "]]") + "]";
            command.ExecuteNonQuery();
        }, cancellationToken);
    }

    /// <summary>
    /// Returns false for a null or blank name, for a name containing a quote or a bracket, and for
    /// a trimmed name matching an existing or system database in any case. For example, " Sales "
    /// is rejected when "sales" exists.
    /// </summary>
    public static bool IsAllowedNewDatabaseName(string databaseName, IEnumerable<string> existingDatabaseNames)
    {
        string name = databaseName?.Trim();
        if (string.IsNullOrWhiteSpace(name))
        {
            return false;
        }

        if (name.Contains("'") || name.Contains("[") || name.Contains("]"))
        {
            return false;
        }

        return !existingDatabaseNames.Concat(SystemDatabaseNames).Any(
            existing => string.Equals(existing, name, StringComparison.OrdinalIgnoreCase));
    }

    public static bool IsSameSqlServerDatabase(
        SmartConnectionString sourceConnectionString,
        SqlConnectionStringBuilder destinationConnectionStringBuilder)
    {
        // Only a source whose provider name exactly matches the SQL Server provider is compared.
        // Any other provider, or a null source, counts as a different database.
        if (sourceConnectionString == null ||
            !string.Equals(sourceConnectionString.ProviderName, NorvoFen.RuntimeBusinessLogic.Webbing.Publishing.SqlServerProjectDatabaseInformation.ProviderName, StringComparison.Ordinal))
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(sourceConnectionString.ConnectionString))
        {
            return false;
        }

        try
        {
            // Parsing a malformed connection string throws ArgumentException, which the catch
            // below turns into false.
            SqlConnectionStringBuilder source = new SqlConnectionStringBuilder(
                sourceConnectionString.ConnectionString);

            // Server names are compared after local aliases are normalized. Catalogs are trimmed.
            // Both comparisons ignore case, and two null catalogs count as equal.
            return string.Equals(
                       normalizeSqlServerName(source.DataSource),
                       normalizeSqlServerName(destinationConnectionStringBuilder.DataSource),
                       StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(
                       source.InitialCatalog?.Trim(),
                       destinationConnectionStringBuilder.InitialCatalog?.Trim(),
                       StringComparison.OrdinalIgnoreCase);
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    private static bool IsSystemDatabaseName(string databaseName)
    {
        return SystemDatabaseNames.Any(name => string.Equals(name, databaseName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Maps ".", "(local)" and their instance forms to localhost. For example, ".\SQLEXPRESS" and
    /// "(local)\SQLEXPRESS" both become "localhost\SQLEXPRESS". A null or empty value is returned
    /// unchanged after trimming.
    /// </summary>
    private static string normalizeSqlServerName(string serverName)
    {
        string normalized = serverName?.Trim();
        if (string.IsNullOrEmpty(normalized))
        {
            return normalized;
        }

        if (string.Equals(normalized, ".", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(normalized, "(local)", StringComparison.OrdinalIgnoreCase))
        {
            return "localhost";
        }

        if (normalized.StartsWith(".\\", StringComparison.OrdinalIgnoreCase))
        {
            return "localhost\\" + normalized.Substring(2);
        }

        if (normalized.StartsWith("(local)\\", StringComparison.OrdinalIgnoreCase))
        {
            return "localhost\\" + normalized.Substring("(local)\\".Length);
        }

        return normalized;
    }
}
