using System.Text.RegularExpressions;
using NorvoFen.Data.Abstract;

namespace NorvoFen.RuntimeBusinessLogic.Database;

/// <summary>
/// The schema of a project database, shipped as the embedded script "Schema.sql" beside this
/// class; its blocks are separated by lines that hold only "GO".
/// </summary>
public static class ProjectDatabaseSchema
{
    public static IReadOnlyList<string> GetStatements()
    {
        var assembly = typeof(ProjectDatabaseSchema).Assembly;
        var name = assembly.GetManifestResourceNames().Single(n => n.EndsWith(".Schema.sql", StringComparison.Ordinal));
        using var stream = assembly.GetManifestResourceStream(name)!;
        using var reader = new StreamReader(stream);
        var statements = new List<string>();
        var current = new System.Text.StringBuilder();
        string? line;
        while ((line = reader.ReadLine()) != null)
        {
            if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
            {
                add();
            }
            else if (!line.TrimStart().StartsWith("--", StringComparison.Ordinal))
            {
                current.AppendLine(line);
            }
        }

        add();
        return statements;

        void add()
        {
            var text = current.ToString().Trim();
            if (text.Length > 0) statements.Add(text);
            current.Clear();
        }
    }

    private static readonly Regex CreateTable = new(@"^CREATE\s+TABLE\s+\[(?<table>[^\]]+)\]", RegexOptions.IgnoreCase);
    private static readonly Regex CreateIndex = new(@"^CREATE\s+INDEX\s+\[[^\]]+\]\s+ON\s+\[(?<table>[^\]]+)\]", RegexOptions.IgnoreCase);
    private static readonly Regex ColumnLine = new(@"^\s*\[(?<column>[^\]]+)\]\s+(?<definition>.+?),?\s*$");

    /// <summary>
    /// The database lacks a table or a column of the script (read only; <see cref="Update"/> adds them).
    /// </summary>
    public static bool NeedsUpdate(IDataQuerier querier) =>
        GetStatements().Select(s => (statement: s, table: CreateTable.Match(s))).Where(t => t.table.Success).Any(t =>
            !querier.ContainsTable(t.table.Groups["table"].Value) ||
            t.statement.Split('\n').Skip(1).Select(line => ColumnLine.Match(line.TrimEnd('\r')))
                .Any(c => c.Success && !querier.ContainsTableColumn(t.table.Groups["table"].Value, c.Groups["column"].Value)));

    /// <summary>
    /// Brings the database of a project made by an earlier version up to the script: creates the
    /// tables (with their indexes) that it lacks and adds the columns that its tables lack.
    /// </summary>
    public static void Update(IDataQuerier querier)
    {
        var createdTables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var statement in GetStatements())
        {
            var table = CreateTable.Match(statement);
            if (table.Success)
            {
                var name = table.Groups["table"].Value;
                if (!querier.ContainsTable(name))
                {
                    querier.ExecuteNonQuery(statement);
                    createdTables.Add(name);
                    continue;
                }

                foreach (var line in statement.Split('\n').Skip(1))
                {
                    var column = ColumnLine.Match(line.TrimEnd('\r'));
                    if (!column.Success || querier.ContainsTableColumn(name, column.Groups["column"].Value)) continue;
                    try
                    {
                        querier.ExecuteNonQuery($"ALTER TABLE [{name}] ADD [{column.Groups["column"].Value}] {column.Groups["definition"].Value}");
                    }
                    catch (Exception x)
                    {
                        // E.g. a NOT NULL column without DEFAULT: the project still opens; what
                        // writes that column fails and names it.
                        Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogWarn(x,
                            $"Die Spalte [{column.Groups["column"].Value}] konnte der Tabelle [{name}] nicht hinzugefügt werden.");
                    }
                }

                continue;
            }

            var index = CreateIndex.Match(statement);
            if (index.Success && createdTables.Contains(index.Groups["table"].Value))
            {
                querier.ExecuteNonQuery(statement);
            }
        }
    }
}
