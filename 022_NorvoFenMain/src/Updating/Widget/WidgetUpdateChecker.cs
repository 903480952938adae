/*
 * Builds the request that asks the widget library whether updates exist. It reports only the
 * widget styles of the loaded project's local scope, and it sends an empty list when no project is
 * loaded.
 */
namespace NorvoFen.Main.Updating.Widget;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using System.Linq;

internal static class WidgetUpdateChecker
{
    internal static OnlineWidgetLibraryIsUpdatePresentInformation GetUpdateCheckInfoAll(WebProject? project)
    {
        ScopedArticleStyles styles;
        // Comparing with true also covers a null project, which takes the empty branch.
        if (project?.IsLoaded == true)
        {
            // The styles of all scopes, without legacy in-memory adapters; the local ones are
            // reported below.
            styles = new ScopedStylesReadController(
                    project.Context.GetFolderScopeSearchContext(project),
                    new WidgetDownloadUIController())
                .ReadAllArticleStyles(
                    false,
                    true,
                    true,
                    LegacyInMemoryAdapterBehavior.None,
                    false);
        }
        else
        {
            // No project loaded: nothing to check, so submit an empty catalogue.
            styles = new ScopedArticleStyles();
        }

        var returnValue = new OnlineWidgetLibraryIsUpdatePresentInformation()
        {
            EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo9(),
            WidgetInfos = styles.AllStyles?.Where(s => s.Scope == FolderScope.Local).Select(style => new OnlineWidgetLibrarySingleWidgetInfo()
            {
                HaveWidgetVersionNumber = style.Style.Version.ToString(),
                IsIncomplete = false,
                WidgetFolderName = ZetaShortPaths.ZspPathHelper.GetDirectoryNameOnlyFromFilePath(style.Style!.LoadedFromJsonFolderPath),
                WidgetID = string.Empty
            }).ToArray() ?? []
        };

        return returnValue;
    }
}
