/*
 * Opens the container edit dialog if the container can be edited and the user may edit it;
 * otherwise it shows an information box. When the dialog ends with OK and the owner is an
 * AreaArticleListUserControl, the list is refilled. EditContainer is the entry point and always
 * requests the access check. CanEditContainer is public and static, so other callers can use it
 * when they only need the decision.
 */
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Containers;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using WebForms = System.Windows.Forms;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Edit
{
    internal sealed class ContainerEditController
    {
        private readonly IUpdateUI owner;

        public ContainerEditController(IUpdateUI owner)
        {
            this.owner = owner;
        }

        public async Task<bool> EditContainer(WebContainer container, WebParagraph paragraph)
        {
            WebForms.DialogResult dialogResult = await doEditContainer(container, true);
            bool wasOk = dialogResult == WebForms.DialogResult.OK;
            // Only an OK result triggers a refill, and only for an area article list owner.
            if (wasOk)
                if (this.owner is AreaArticleListUserControl area)
                    area.Refill(null, true);
            return wasOk;
        }

        public static bool CanEditContainer(WebContainer container, bool checkAcl)
        {
            if (container == null)
                return false;
            // Editable if the container has an article style, or if the project's layout allows
            // paragraph CSS, container CSS or containers. A missing layout counts as not allowed.
            bool canEdit = container.ArticleStyle != null || (container?.WebProject.GetLayout(false)?.Configuration.CanParagraphCss == true
                    || container?.WebProject.GetLayout(false)?.Configuration.CanContainerCss == true
                    || container?.WebProject.GetLayout(false)?.Configuration.CanContainer == true);
            // The access check runs only when the layout check passed and checkAcl is set. It uses
            // the host's current project, not the container's.
            if (canEdit && checkAcl)
                canEdit = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, container);
            return canEdit;
        }

        private static async Task<WebForms.DialogResult> doEditContainer(WebContainer container, bool checkAcl)
        {
            if (CanEditContainer(container, checkAcl))
            {
                // Unlike the Can test above, this Check wraps the whole dialog and targets the
                // container's page.
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, container.Page))
                {
                    WebForms.Control? owner = MainHost.GetIntelligentActiveForm();
                    using (ContainerEditForm form = new())
                    {
                        // The form is initialized asynchronously, then shown modally over the
                        // active form; its result becomes the method's result.
                        await form.Initialize(container);
                        return form.DoShowDialog(owner);
                    }
                }
            }
            // Reached when CanEditContainer says no. The caller then gets Cancel, so EditContainer
            // returns false and does not refill.
            MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(),
                "Diese Reihe kann nicht bearbeitet werden.",
                RuntimeBaseConfiguration.ApplicationTitle,
                WebForms.MessageBoxButtons.OK,
                WebForms.MessageBoxIcon.Information);
            return WebForms.DialogResult.Cancel;
        }
    }
}
