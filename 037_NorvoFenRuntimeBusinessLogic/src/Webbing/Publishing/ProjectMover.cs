using System.Data;
using System.Text.RegularExpressions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data.Abstract;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

/// <summary>
/// Brings the content of a project whose database is on a SQL Server into its own database file:
/// a new content/content.sdf with the schema, every table's rows copied (with their IDs), then the
/// database configuration file is removed so that the project opens its file again.
/// </summary>
public sealed class ProjectMover
{
    private static readonly Regex _createTable = new(@"^\s*CREATE\s+TABLE\s+\[(?<name>[^\]]+)\]", RegexOptions.IgnoreCase | RegexOptions.Multiline);

    private readonly WebProject _project;

    public ProjectMover(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public Projects.Moving.MoveProgressAction? Action { get; set; }

    public void ConvertSqlServerToSqlCe(SqlServerProjectDatabaseInformation source)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        _project.CheckThrowCanStoreContent();

        var target = new ProjectDatabaseInformationSqlCe(source.ProjectFolder);
        if (target.DatabaseFilePath.Exists)
        {
            var aside = target.DatabaseFilePath.FullName + $".{DateTime.Now:yyyyMMddHHmmss}.bak";
            report($"Vorhandene Datenbankdatei wird nach „{aside}“ verschoben.");
            target.DatabaseFilePath.MoveTo(aside);
        }

        report("Datenbankdatei wird angelegt.");
        target.CreateDatabase();

        CopyTables(source.CreateQuerier(null, true), target.CreateQuerier(null));

        report("Datenbankkonfiguration wird entfernt.");
        File.Delete(source.ConfigurationFileSettings.ConfigFilePath);
        LogAndTraceHelper.LogInfo($"Projekt '{source.ProjectFolder.FullName}' verwendet nun seine Datenbankdatei.");
    }

    /// <summary>Copies the rows of every table of the schema (with their IDs) from one project database into another.</summary>
    internal void CopyTables(IDataQuerier from, IDataQuerier to)
    {
        foreach (var table in ProjectDatabaseSchema.GetStatements()
                     .Select(s => _createTable.Match(s))
                     .Where(m => m.Success)
                     .Select(m => m.Groups["name"].Value))
        {
            copyTable(from, to, table);
        }
    }

    private void copyTable(IDataQuerier from, IDataQuerier to, string table)
    {
        DataTable rows;
        try
        {
            rows = from.ExecuteTable($"SELECT * FROM [{table}]");
        }
        catch (Exception x)
        {
            // A table that the server database doesn't have (an area added later) stays empty.
            report($"Tabelle „{table}“ wird übersprungen: {x.Message}");
            return;
        }

        report($"Tabelle „{table}“: {rows.Rows.Count} Zeilen.");
        if (rows.Rows.Count == 0) return;

        var columns = rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
        var sql = $"INSERT INTO [{table}] ({string.Join(", ", columns.Select(c => $"[{c}]"))}) VALUES ({string.Join(", ", columns.Select((_, i) => "@P" + i))})";
        var hasID = columns.Contains(@"ID", StringComparer.OrdinalIgnoreCase);
        if (hasID) to.ExecuteNonQuery($"SET IDENTITY_INSERT [{table}] ON");
        try
        {
            foreach (DataRow row in rows.Rows)
            {
                to.ExecuteNonQuery(sql, to.CreateParameterCollection(columns.Select((c, i) => to.CreateParameter("@P" + i, row[c])).ToArray()));
            }
        }
        finally
        {
            if (hasID) to.ExecuteNonQuery($"SET IDENTITY_INSERT [{table}] OFF");
        }
    }

    private void report(string message)
    {
        Action?.Invoke(message);
        LogAndTraceHelper.LogInfo(message);
    }
}
