/*
 * Opens the container editor for the container that holds the given article's paragraph. If the
 * editor reports a change, it rebuilds the current page when that command is enabled and then
 * refreshes the UI.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Model;
using Zeta.VoyagerLibrary.Core.Tools.Settings;
using NorvoFen.RuntimeBase.Sys;

using NorvoFen.Main.AppRegistries;
using NorvoFen.Main.ContentOperations.Container.Edit;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Util;

namespace NorvoFen.Main.Preview.UI.Operations.Container
{
    internal sealed class PreviewContainerEditController
    {
        private MainIndex _owner;

        public PreviewContainerEditController(MainIndex owner)
        {
            _owner = owner;
        }

        public async global::System.Threading.Tasks.Task EditContainerForArticle(int articleID)
        {
            var project = MainHost.Instance.Project;
            var selectedArticle = project.ArticleManager.GetArticleByID(articleID);
            // A missing article or paragraph yields a null paragraph and container, and these are
            // passed to EditContainer as they are; no existence check runs here.
            var paragraph = selectedArticle?.Paragraph;
            var container = paragraph?.Container;
            var modified = await new ContainerEditController(_owner).EditContainer(container, paragraph);

            if (modified)
            {
                // The rebuild runs directly on this path rather than through the idle queue, and
                // it is skipped without notice when the command is disabled.
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);

                _owner.PerformUpdateUI(null);
            }
        }
    }
}
