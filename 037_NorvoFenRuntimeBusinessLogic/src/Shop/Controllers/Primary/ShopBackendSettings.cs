namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>Where the shop on the website keeps its data (<see cref="ShopBackendSettingsController"/>).</summary>
public sealed class ShopBackendSettings
{
    /// <summary>The folder below the website's root that holds a folder per API key with the shop's database.</summary>
    public string? ServerDataFolder { get; set; }

    /// <summary>The file name of the shop's database in that folder.</summary>
    public string? ServerLocalDatabaseName { get; set; }
}
