/*
 * Builds an update-check request covering every installed project template with master-site scope.
 * Each template's folder name, configured version and incomplete state go into an info entry, and
 * each entry is marked for use only while checking for new templates.
 */
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Updating.ProjectTemplate
{
    internal static class ProjectTemplateUpdateChecker
    {
        internal static OnlineProjectTemplateLibraryIsUpdatePresentInformation GetUpdateCheckInfoAll()
        {
            // Gathers project-template folders sorted by name ascending, passing an empty
            // collection as the last argument.
            FolderScopeSearchFolders context = MainHost.Instance.FolderScopeSearchHelper.GetFolders(FolderKind.ProjectTemplates, FolderSortOrder.NameAscending, []);
            // Installed templates in the base site folder are included, and null entries are
            // dropped by the scope filter because their scope compares unequal to MasterSite.
            var projectTemplates = ProjectTemplateSelectionController.GetAllProjectTemplates(context, withInstalledTemplatesInBaseSiteFolder: true)
                                                                     .Where(l => l?.Scope == FolderScope.MasterSite);

            return new OnlineProjectTemplateLibraryIsUpdatePresentInformation
            {
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo8(),
                ProjectTemplateInfos =
                    projectTemplates.Select(m =>
                       new OnlineProjectTemplateLibrarySingleProjectTemplateInfo
                       {
                           ProjectTemplateFolderName = m?.BaseFolderPath.Name,
                           HaveProjectTemplateVersionNumber = m?.Configuration.Version.ToString(),
                           IsIncomplete = IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(m),
                           UseOnlyWhileCheckingForNewProjectTemplates = true
                       }).ToArray()

            };
        }
    }
}
