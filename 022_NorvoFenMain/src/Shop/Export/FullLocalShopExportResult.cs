using System.IO;

namespace NorvoFen.Main.Shop.Export;

/// <summary>
/// Describes the outcome of a full local shop export.
/// </summary>
/// <param name="DestinationFolderPath">The folder that should be produced by the export pipeline.</param>
/// <param name="WasCancelled">True if the operation was cancelled.</param>
public sealed record FullLocalShopExportResult(DirectoryInfo DestinationFolderPath, bool WasCancelled);
