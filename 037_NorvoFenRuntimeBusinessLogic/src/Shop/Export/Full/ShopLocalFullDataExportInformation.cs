using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Export.Full;

/// <summary>What <see cref="ShopLocalFullDataExportController"/> exports where.</summary>
public sealed class ShopLocalFullDataExportInformation
{
    public Cancelable? Cancelable { get; init; }

    /// <summary>The (empty) folder to write into.</summary>
    public DirectoryInfo DestinationFolderPath { get; init; } = null!;

    public WebProject Project { get; init; } = null!;
}
