using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>
/// The settings of the shop on the website, kept like the shop's switches in the project's dynamic settings
/// ("shop-backend-data-folder", "shop-backend-local-database-name"); not set, they are empty.
/// </summary>
public class ShopBackendSettingsController
{
    private readonly ShopContext _context;

    public ShopBackendSettingsController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public ShopBackendSettings GetSettings() => new()
    {
        ServerDataFolder = _context.Project.SettingsDynamic.RetrieveValue("shop-backend-data-folder", null)?.ToString(),
        ServerLocalDatabaseName = _context.Project.SettingsDynamic.RetrieveValue("shop-backend-local-database-name", null)?.ToString(),
    };
}
