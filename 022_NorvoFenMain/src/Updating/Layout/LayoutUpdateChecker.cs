/*
 * Builds the update-check request for every installed layout in the executable scope. The layouts
 * are gathered from the presentation and template folders, sorted by modification date. Each
 * layout is reported with its folder name, its configured version as a string and whether it is
 * incomplete.
 */
using System;
using System.Linq;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Updating.Layout
{
    internal static class LayoutUpdateChecker
    {
        internal static OnlineLayoutLibraryIsUpdatePresentInformation GetUpdateCheckInfoAll(WebProject project)
        {
            var allLayouts = LayoutSelectionController.GetAllLayouts(MainHost.Instance.FolderScopeSearchHelper.GetFolders(
                FolderKind.PresentationAndTemplateFolder, FolderSortOrder.ModificationDate), true);

            var allScopeLayouts = from l in allLayouts
                                  where l.Scope == FolderScope.ExecutableScope
                                  select l;

            // A current layout exists only for a loaded project; with none, every reported layout
            // gets UseOnlyWhileCheckingForNewLayouts set to true.
            var currentLayout = project?.IsLoaded == true ? project.GetLayout() : null;

            return new OnlineLayoutLibraryIsUpdatePresentInformation()
            {
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo7(),
                LayoutInfos = allScopeLayouts.Select(layout => new OnlineLayoutLibrarySingleLayoutInfo()
                {
                    LayoutFolderName = layout.BaseFolderPath.Name,
                    HaveLayoutVersionNumber = layout.Configuration.Version.ToString(),
                    IsIncomplete = IncompleteLayoutHelper.IsLayoutIncomplete(layout),
                    UseOnlyWhileCheckingForNewLayouts = (currentLayout == null ||
                                                         !layout.BaseFolderPath.Name.EqualsNoCase(currentLayout
                                                             .BaseFolderPath.Name))
                }).ToArray()
            };
        }
    }
}
