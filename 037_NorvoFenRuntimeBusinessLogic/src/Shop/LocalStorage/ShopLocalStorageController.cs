using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;

/// <summary>Where the shop's data lies on disk: its tables are in the project database.</summary>
public class ShopLocalStorageController
{
    private readonly ShopContext _context;

    public ShopLocalStorageController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The database file that holds the shop's tables; null while no project is loaded.</summary>
    public FileInfo? GetDbFilePath() =>
        _context.Project.DatabaseInformation is { } database && _context.Project.BaseFolderPath is { } folder
            ? new FileInfo(Path.Combine(folder.FullName, Database.ProjectDatabaseInformationSqlCe.DatabaseFolderName, Database.ProjectDatabaseInformationSqlCe.FixDatabaseFileName))
            : null;
}
