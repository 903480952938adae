/*
 * Imports a Headstart article file into a shop category and returns how many articles were
 * imported and whether the import was cancelled. It also keeps a persisted counter that limits how
 * often the import-format tutorial is offered. ImportFile builds the import information from its
 * arguments and the current project, then hands it to ShopLocalDataHeadstartImportController. The
 * two tutorial methods share one persisted key: ShouldAskImportFormatTutorial only reads the
 * counter, so the limit only takes effect if callers call MarkImportFormatTutorialAsked after each
 * ask.
 */
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Import;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Shop.Import;

public static partial class HeadstartArticleImporter
{
    internal const string ImportFormatCommand = "shop-headstart-import-excel-format";
    internal const string ImportPersistenceKey = "HeadstartArticleImporter.Import";
    internal const string ImportFormatTutorialPersistenceKey = "HeadstartArticleImporter.checkAskTutorial";

    private const int MaxImportFormatTutorialAskCount = 3;

    public static HeadstartArticleImportResult ImportFile(
        ShopCategoryModel category,
        FileInfo filePath,
        Cancelable? cancelable = null,
        Action<string>? reportProgress = null,
        Action? disableCancel = null)
    {
        MainHost.Instance.ApplyCulture();

        var articlesImported = 0;
        var cancelled = false;

        try
        {
            // Missing optional arguments are replaced with a Cancelable built from a
            // CancelMode.None callback and with empty delegates, so the controller always receives
            // non-null callbacks.
            var headstartImportInformation = new ShopLocalDataHeadstartImportInformation
            {
                Cancelable = cancelable ?? new Cancelable(_ => CancelMode.None),
                SourceFilePath = filePath,
                Project = MainHost.Instance.Project!,
                DestinationCategory = category,
                ReportProgress = reportProgress ?? (_ => { }),
                DisableCancel = disableCancel ?? (() => { })
            };

            // The controller counts into articlesImported as it goes (an out argument), so the
            // count reached before a cancellation is still returned.
            ShopLocalDataHeadstartImportController.Import(
                StoreInformation.All,
                headstartImportInformation,
                out articlesImported);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is reported through the result flag instead of an exception. The
            // articlesImported value is returned either way.
            cancelled = true;
        }

        return new HeadstartArticleImportResult(articlesImported, cancelled);
    }

    // Asks for the Headstart import-format tutorial at most
    // MaxImportFormatTutorialAskCount times.
    internal static bool ShouldAskImportFormatTutorial()
    {
        // A missing value restores as 0. With a limit of 3, the stored counts 0, 1 and 2 allow
        // asking; after the third mark the count is 3 and this returns false.
        var askCount = PersistanceHelper.RestoreValue(ImportFormatTutorialPersistenceKey, 0).ToInt32();
        return askCount < MaxImportFormatTutorialAskCount;
    }

    internal static void MarkImportFormatTutorialAsked()
    {
        var askCount = PersistanceHelper.RestoreValue(ImportFormatTutorialPersistenceKey, 0).ToInt32();
        PersistanceHelper.SaveValue(ImportFormatTutorialPersistenceKey, askCount + 1);
    }
}
