using System.Reflection;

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
}
