/*
 * Runs the shop's local data export into a given file. It applies the host culture, then bundles
 * the host's project, the web service executor and the host into an export information object for
 * the export controller.
 */
using System;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shop.Export;

using System.IO;
using NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel;
using Zeta.VoyagerLibrary.Core.Common.IO;

internal static class ExcelDataExporter
{
  #region Fields

  internal const string ExportPersistenceKey = $"{nameof(ExcelDataExporter)}.Export";

  #endregion
  #region Methods

  public static ExcelDataExportResult ExportToFile(FileInfo filePath, Cancelable cancelable = null)
  {
    MainHost.Instance.ApplyCulture();

    bool wasCancelled = false;

    try
    {
      // Collect data for export!
      ShopLocalDataExportInformation exportDataInfo = new ShopLocalDataExportInformation()
      {
        Cancelable = cancelable ?? new Cancelable(_ => CancelMode.NonSafe),
        DestinationFilePath = filePath,
        Project = MainHost.Instance.Project,
        ShopWebApiCallingExecutor = NorvoFen.Main.WebAccess.WebServiceManager.Current,
        LocalWebServerEnvironment = MainHost.Instance
      };

      // Call Export-Use-Case!
      ShopLocalDataExportController.Export(exportDataInfo);
    }
    catch (OperationCanceledException)
    {
      // Cancellation is reported through the result flag rather than rethrown; any other exception
      // still reaches the caller.
      wasCancelled = true;
    }

    return new ExcelDataExportResult(filePath, wasCancelled);
  }

  #endregion
}
