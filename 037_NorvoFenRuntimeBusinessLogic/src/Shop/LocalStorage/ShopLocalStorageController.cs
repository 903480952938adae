using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;

/// <summary>
/// Where the shop's local database file lies on disk: <c>app_data/shop.db</c> in the project folder, the database
/// the shop's scripts on the website read (the preview gets a copy of it). It is made from the shop files'
/// template when the shop is filled; the shop's tables that the program edits are in the project database.
/// </summary>
public class ShopLocalStorageController
{
    public const string DbFolderName = @"app_data";
    public const string DbFileName = @"shop.db";

    private readonly ShopContext _context;

    public ShopLocalStorageController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The shop's local database file (which need not exist yet); null while no project is loaded.</summary>
    public FileInfo? GetDbFilePath() =>
        _context.Project.BaseFolderPath is { } folder
            ? new FileInfo(Path.Combine(folder.FullName, DbFolderName, DbFileName))
            : null;
}
