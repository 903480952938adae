using System.Data.SqlServerCe;

namespace NorvoFen.SqlCeRepair.Tests;

/// <summary>
/// A project folder with a content.sdf of 400 pages and an index on their names, and ways to
/// damage a copy of it.
/// </summary>
internal sealed class TestDatabase : IDisposable
{
    public TestDatabase()
    {
        Directory.CreateDirectory(Folder);
        using (var engine = new SqlCeEngine("Data Source=" + DatabasePath))
        {
            engine.CreateDatabase();
        }

        using var connection = Open();
        Execute(connection, "CREATE TABLE [Page] ([ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] NVARCHAR(100) NOT NULL)");
        Execute(connection, "CREATE INDEX [IX_Page_Name] ON [Page] ([Name])");
        for (var i = 1; i <= 400; i++)
        {
            using var insert = new SqlCeCommand("INSERT INTO [Page] ([Name]) VALUES (@name)", connection);
            insert.Parameters.AddWithValue("@name", $"Seite {i:0000} mit etwas Text für die Zeile");
            insert.ExecuteNonQuery();
        }
    }

    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "norvofen-sqlce-repair-tests-" + Guid.NewGuid().ToString("N"));

    public string DatabasePath => Path.Combine(Folder, "content.sdf");

    public int CountPages()
    {
        using var connection = Open();
        return Convert.ToInt32(new SqlCeCommand("SELECT COUNT(*) FROM [Page]", connection).ExecuteScalar());
    }

    /// <summary>
    /// Overwrites the index's root page with garbage; the stand-in keeps the database in SQLite's
    /// format, whose catalog names that page.
    /// </summary>
    public void DamageIndex()
    {
        long page, pageSize;
        using (var connection = Open())
        {
            page = Convert.ToInt64(new SqlCeCommand("SELECT rootpage FROM sqlite_master WHERE name = 'IX_Page_Name'", connection).ExecuteScalar());
            pageSize = Convert.ToInt64(new SqlCeCommand("PRAGMA page_size", connection).ExecuteScalar());
        }

        Overwrite((page - 1) * pageSize, (int)pageSize);
    }

    public void DamageHeader() => Overwrite(0, 100);

    private void Overwrite(long offset, int length)
    {
        using var stream = new FileStream(DatabasePath, FileMode.Open, FileAccess.Write);
        stream.Position = offset;
        stream.Write(Enumerable.Repeat((byte)0xA5, length).ToArray(), 0, length);
    }

    private SqlCeConnection Open()
    {
        var connection = new SqlCeConnection("Data Source=" + DatabasePath);
        connection.Open();
        return connection;
    }

    private static void Execute(SqlCeConnection connection, string sql)
    {
        using var command = new SqlCeCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
