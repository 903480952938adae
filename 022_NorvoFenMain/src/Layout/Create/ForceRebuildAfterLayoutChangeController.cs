/*
 * Resets a web project after its layout was copied or created. It clears the render and publish
 * operation caches, the project's in-memory cache and its lifetime storages, then cleans the
 * output and preview folders. Finally it applies the template changes again through the main
 * window's preview actions controller.
 */
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Layout.Create;

public static class ForceRebuildAfterLayoutChangeController
{
    public static void DoIt(WebProject webProject)
    {
        RenderFileOperationManager.ClearCacheAll(webProject); // Cache für Render-Operationen leeren.
        PublishFileOperationManager.ClearCacheAll(webProject); // Cache für Publish-Operationen leeren.
        webProject.ClearInMemoryCache();
        webProject.ClearLifetimeStorages();

        // Tue nur aufräumen der Zielstruktur, Datei werden im Anschluß daran sowieso gelöscht.
        RenderFileHelper.CleanOutputFolder(webProject);
        RenderFileHelper.CleanPreviewFolder(webProject);

        // Throws when no main window exists, and by then the caches and folders have already been
        // cleared.
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm
            ?? throw new Exception("Hauptfenster ist NULL.");

        var webViewPreviewActionsController = new ShellWebViewPreviewActionsController(mainForm);
        webViewPreviewActionsController.HighLevelApplyTemplateModificationsToWebProject(webProject, true, "Ein neues Layout wurde kopiert oder erstellt.");
    }
}
