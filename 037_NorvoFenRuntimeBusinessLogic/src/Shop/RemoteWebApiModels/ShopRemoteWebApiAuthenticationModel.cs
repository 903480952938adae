namespace NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApiModels;

/// <summary>A temporary session of the remote shop's backend: its token and the addresses that carry it.</summary>
public sealed class ShopRemoteWebApiAuthenticationModel
{
    public string? Token { get; set; }

    public string? DashboardUrl { get; set; }

    public string? StockManagementOverviewUrl { get; set; }
}
