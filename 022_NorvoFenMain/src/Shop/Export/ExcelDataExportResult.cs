/*
 * Carries the export target file and whether the export was cancelled.
 */
using System.IO;

namespace NorvoFen.Main.Shop.Export;

public sealed record ExcelDataExportResult(FileInfo DestinationFilePath, bool WasCancelled);
