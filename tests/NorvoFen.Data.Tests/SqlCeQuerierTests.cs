using System.Data;
using System.Data.SqlServerCe;
using NorvoFen.Data;
using NorvoFen.Data.Abstract;
using NorvoFen.Data.Common;
using NorvoFen.Data.SqlCe;

namespace NorvoFen.Data.Tests;

/// <summary>
/// The querier and updater of the SQL CE flavour on a temporary content.sdf, with the T-SQL the
/// product writes.
/// </summary>
public sealed class SqlCeQuerierTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "norvofen-data-tests-" + Guid.NewGuid().ToString("N"));
    private readonly IDataQuerier _querier;

    public SqlCeQuerierTests()
    {
        Directory.CreateDirectory(_folder);
        var path = Path.Combine(_folder, "content.sdf");
        using (var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(path, null, null).ConnectionString))
        {
            engine.CreateDatabase();
        }

        var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(path);
        _querier = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
        _querier.Initialize(null, connectionString);
        _querier.ExecuteNonQuery("CREATE TABLE [Page] ([ID] INT IDENTITY(1,1) NOT NULL, [Name] $(text)(100) NOT NULL, [Active] BIT NOT NULL, [Modified] DATETIME NULL, CONSTRAINT [PK_Page] PRIMARY KEY ([ID]))");
    }

    public void Dispose() => Directory.Delete(_folder, true);

    private int Insert(string name, bool active, DateTime? modified = null)
    {
        using var updater = _querier.CreateUpdater();
        updater.Open("SELECT * FROM [Page] WHERE 1 = 0");
        var row = updater.AddNewRow();
        row["Name"] = name;
        row["Active"] = active;
        row["Modified"] = (object)modified ?? DBNull.Value;
        var id = 0;
        updater.Update(ref id, null);
        return id;
    }

    [Fact]
    public void InsertThroughUpdaterReturnsTheNewIdentity()
    {
        Assert.Equal(1, Insert("Start", true));
        Assert.Equal(2, Insert("Kontakt", false));
        Assert.Equal("Kontakt", _querier.ExecuteValue("SELECT [Name] FROM [Page] WHERE [ID] = 2"));
    }

    [Fact]
    public void QueryWithParametersAndTopGivesTypedRows()
    {
        Insert("Start", true);
        Insert("Kontakt", false);
        Insert("Impressum", true);

        var table = _querier.ExecuteTable(
            "SELECT TOP 1 [ID], [Name], [Active] FROM [Page] WHERE [Active] = @active ORDER BY [ID] DESC",
            _querier.CreateParameterCollection(_querier.CreateParameter("@active", true)));

        var row = Assert.Single(table.Rows.Cast<DataRow>());
        Assert.Equal(3, row["ID"]);
        Assert.Equal("Impressum", row["Name"]);
        Assert.Equal(true, row["Active"]);
        Assert.True(_querier.ContainsTableColumn("[Page]", "name"));
    }

    [Fact]
    public void TableFromAStartIndexGivesTheRemainingRows()
    {
        Insert("Start", true);
        Insert("Kontakt", false);
        Insert("Impressum", true);

        var table = _querier.ExecuteTable("SELECT [Name] FROM [Page] ORDER BY [ID]", 1);

        Assert.Equal(new[] { "Kontakt", "Impressum" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
    }

    [Fact]
    public void UpdateThroughAdapterWritesTheChangedRow()
    {
        var id = Insert("Start", true);

        using (var updater = _querier.CreateUpdater())
        {
            updater.Open("SELECT * FROM [Page] WHERE [ID] = @id", _querier.CreateParameterCollection(_querier.CreateParameter("@id", id)));
            updater.Rows[0]["Name"] = "Startseite";
            Assert.Equal(1, updater.Update(IdentityControl.DontGet));
        }

        Assert.Equal("Startseite", _querier.ExecuteRow("SELECT * FROM [Page] WHERE [ID] = @id", _querier.CreateParameterCollection(_querier.CreateParameter("@id", id)))["Name"]);
    }

    [Fact]
    public void DateLiteralsOfTheQuerierCompareWithStoredDates()
    {
        Insert("Alt", true, new DateTime(2024, 3, 5, 7, 8, 9));
        Insert("Neu", true, new DateTime(2024, 3, 6, 12, 0, 0));

        var sql = "SELECT [Name] FROM [Page] WHERE [Modified] < " + _querier.FormatDateAndTime(new DateTime(2024, 3, 5, 7, 8, 10))
            + " AND [Modified] >= " + _querier.FormatDateOnly(new DateTime(2024, 3, 5));

        Assert.Equal("Alt", _querier.ExecuteValue(sql));
        Assert.Equal(new DateTime(2024, 3, 6, 12, 0, 0), _querier.ExecuteValue("SELECT [Modified] FROM [Page] WHERE [Name] = 'neu'"));
    }

    [Fact]
    public void ReadOnlyConnectionStringReadsButRefusesWrites()
    {
        Insert("Start", true);
        var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(Path.Combine(_folder, "content.sdf"), isReadOnly: true);
        var readOnly = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
        readOnly.Initialize(null, connectionString);

        Assert.Equal("Start", readOnly.ExecuteValue("SELECT [Name] FROM [Page]"));
        Assert.Throws<SqlCeException>(() => readOnly.ExecuteNonQuery("DELETE FROM [Page]"));
        Assert.Equal("Start", _querier.ExecuteValue("SELECT [Name] FROM [Page]"));
    }
}
