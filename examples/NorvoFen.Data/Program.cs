// Example of NorvoFen.Data: makes a project database (content.sdf) in the given folder, writes pages
// through an updater and reads them back through the querier.
using System.Data;
using System.Data.SqlServerCe;
using NorvoFen.Data;
using NorvoFen.Data.Common;
using NorvoFen.Data.SqlCe;

var folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "norvofen-data-example");
Directory.CreateDirectory(folder);
var databasePath = Path.Combine(folder, "content.sdf");
if (!File.Exists(databasePath))
{
    using var engine = new SqlCeEngine(DataSqlCeQuerier.MakeCsb(databasePath, null, null).ConnectionString);
    engine.CreateDatabase();
}

var connectionString = DataSqlCeQuerier.GetSqlCeFilePathConnectionString(databasePath);
var querier = new ConnectionStringInfo(connectionString).CreateQuerierInstance();
querier.Initialize(null, connectionString);

if (!querier.ContainsTable("Page"))
{
    querier.ExecuteNonQuery("CREATE TABLE [Page] ([ID] INT IDENTITY(1,1) NOT NULL, [Name] $(text)(100) NOT NULL, [Active] BIT NOT NULL, [Created] DATETIME DEFAULT GETDATE(), CONSTRAINT [PK_Page] PRIMARY KEY ([ID]))");
    querier.ExecuteNonQuery("CREATE INDEX [IX_Page_Name] ON [Page] ([Name])");
}

using (var updater = querier.CreateUpdater())
{
    updater.Open("SELECT * FROM [Page] WHERE 1 = 0");
    var row = updater.AddNewRow();
    row["Name"] = "Start " + DateTime.Now.ToString("HH:mm:ss");
    row["Active"] = true;
    row["Created"] = DateTime.Now;
    var id = 0;
    updater.Update(ref id, null);
    Console.WriteLine($"Inserted page {id}.");
}

var pages = querier.ExecuteTable("SELECT TOP 5 [ID], [Name], [Active], [Created] FROM [Page] ORDER BY [ID] DESC");
foreach (DataRow page in pages.Rows)
{
    Console.WriteLine($"{page["ID"]}\t{page["Name"]}\t{page["Active"]}\t{page["Created"]:yyyy-MM-dd HH:mm}");
}

Console.WriteLine($"Pages in {databasePath}: {querier.ExecuteValue("SELECT COUNT(*) FROM [Page]")}");
