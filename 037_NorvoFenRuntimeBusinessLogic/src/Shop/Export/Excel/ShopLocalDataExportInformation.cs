using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel;

/// <summary>What <see cref="ShopLocalDataExportController"/> exports where.</summary>
public sealed class ShopLocalDataExportInformation
{
    public Cancelable? Cancelable { get; init; }

    /// <summary>The .xlsx file to write.</summary>
    public FileInfo DestinationFilePath { get; init; } = null!;

    public WebProject Project { get; init; } = null!;

    /// <summary>How the remote shop's orders and customers are fetched (an executor that refuses leaves them out).</summary>
    public IShopWebApiCallingExecutor? ShopWebApiCallingExecutor { get; init; }

    /// <summary>The program's preview web server, for the remote shop's address.</summary>
    public object? LocalWebServerEnvironment { get; init; }
}
