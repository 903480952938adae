using System.Data.SqlServerCe;

namespace NorvoFen.SqlCeRepair.Tests;

public sealed class SqlCeDatabaseRepairerTests
{
    private static string[] Texts(SqlCeRepairResult result) => result.Messages.Select(m => m.Text).ToArray();

    [Fact]
    public void SoundDatabaseIsReplacedByVerifiedCopyAndBackedUp()
    {
        using var database = new TestDatabase();

        var result = SqlCeDatabaseRepairer.Repair(new SqlCeRepairOptions(database.DatabasePath));

        Assert.True(result.Success);
        Assert.Equal(2, Texts(result).Count(t => t == "Verifizierung erfolgreich."));
        Assert.Equal(400, database.CountPages());
        // Only the database and its backup remain: the temporary repair and compact files are gone.
        Assert.Equal(
            new[] { Path.GetFileName(database.DatabasePath), Path.GetFileName(result.BackupPath) }.OrderBy(n => n),
            Directory.GetFiles(database.Folder).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void DamagedIndexFailsFirstVerifyAndIsRepaired()
    {
        using var database = new TestDatabase();
        database.DamageIndex();

        var result = SqlCeDatabaseRepairer.Repair(new SqlCeRepairOptions(database.DatabasePath) { RepairMode = SqlCeRepairMode.DeleteCorruptedRows });

        Assert.Equal(SqlCeDatabaseRepairer.ExitCodeSuccess, result.ExitCode);
        Assert.Equal(new[] { "Verifizierung fehlgeschlagen.", "Verifizierung erfolgreich." }, Texts(result).Where(t => t.StartsWith("Verifizierung")));
        using (var engine = new SqlCeEngine("Data Source=" + database.DatabasePath))
        {
            Assert.True(engine.Verify(VerifyOption.Enhanced));
        }

        Assert.Equal(400, database.CountPages());
    }

    [Fact]
    public void UnreadableDatabaseFailsAndStaysAsItWas()
    {
        using var database = new TestDatabase();
        database.DamageHeader();
        var before = File.ReadAllBytes(database.DatabasePath);

        var result = SqlCeDatabaseRepairer.Repair(new SqlCeRepairOptions(database.DatabasePath) { SkipCompact = true });

        Assert.Equal(SqlCeDatabaseRepairer.ExitCodeRepairFailed, result.ExitCode);
        Assert.Contains("Fehler während der Reparatur.", Texts(result));
        Assert.Equal(before, File.ReadAllBytes(database.DatabasePath));
        Assert.Equal(before, File.ReadAllBytes(result.BackupPath));
    }

    [Fact]
    public void MissingDatabaseIsAnInvalidArgument()
    {
        var result = SqlCeDatabaseRepairer.Repair(new SqlCeRepairOptions(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "content.sdf")));

        Assert.Equal(SqlCeDatabaseRepairer.ExitCodeInvalidArguments, result.ExitCode);
        Assert.Null(result.BackupPath);
    }

    [Fact]
    public void ResolveFindsContentSdfInFolderOrContentSubfolderOnly()
    {
        var folder = Path.Combine(Path.GetTempPath(), "norvofen-resolve-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "content"));
        try
        {
            var nested = Path.Combine(folder, "content", "content.sdf");
            var other = Path.Combine(folder, "content.txt");
            File.WriteAllText(nested, string.Empty);
            File.WriteAllText(other, string.Empty);

            Assert.Equal(nested, SqlCeDatabaseRepairer.ResolveDatabasePath($" \"{folder}\" "));
            Assert.Null(SqlCeDatabaseRepairer.ResolveDatabasePath(other));
            Assert.Null(SqlCeDatabaseRepairer.ResolveDatabasePath(Path.Combine(folder, "missing")));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
