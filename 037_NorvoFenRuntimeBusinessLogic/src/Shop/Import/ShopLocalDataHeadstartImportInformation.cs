using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Import;

/// <summary>What <see cref="ShopLocalDataHeadstartImportController"/> imports from where into which category.</summary>
public sealed class ShopLocalDataHeadstartImportInformation
{
    public Cancelable? Cancelable { get; init; }

    /// <summary>The .xlsx file with the articles.</summary>
    public FileInfo SourceFilePath { get; init; } = null!;

    public WebProject Project { get; init; } = null!;

    /// <summary>The category the imported articles are put into.</summary>
    public ShopCategoryModel DestinationCategory { get; init; } = null!;

    public Action<string>? ReportProgress { get; init; }

    /// <summary>Called when the import reaches the point from which it can no longer be cancelled (the first write).</summary>
    public Action? DisableCancel { get; init; }

    /// <summary>Stores through the automation path of the controllers.</summary>
    public bool UseAutomationStore { get; init; }
}
