/*
 * Edits a container's settings in a modal component. A container is editable when it has an
 * article style or the project layout allows paragraph CSS, container CSS or containers. When
 * asked, a further edit permission check is made. The edit itself runs under an access check on
 * the container's page, and a cancelled component maps to DialogResult.Cancel.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Containers.Edit;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.ContentOperations.Container.Edit;

internal sealed class ContainerEditController
{
    private MainIndex _owner;

    public ContainerEditController(MainIndex owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Always checks permissions, and reports true only for OK. The paragraph argument is not read.
    /// </summary>
    public async Task<bool> EditContainer(WebContainer container,
        RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph paragraph)
    {
        var result = await this.doEditContainer(container, true);
        return result == DialogResult.OK;
    }

    public static bool CanEditContainer(WebContainer container, bool checkAcl)
    {
        if (container == null)
        {
            return false;
        }

        // A null layout makes each == true comparison false. For example, a container with no
        // ArticleStyle and no layout is not editable.
        var result = container?.ArticleStyle != null ||
                     container?.WebProject.GetLayout()?.Configuration.CanParagraphCss == true ||
                     container?.WebProject.GetLayout()?.Configuration.CanContainerCss == true ||
                     container?.WebProject.GetLayout()?.Configuration.CanContainer == true;
        if (result && checkAcl)
        {
            // Runs only when the layout test passed. It asks the permission question through
            // MainHost.Instance.Project, not through the container's own project.
            result = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, container);
        }
        return result;
    }

    private async Task<DialogResult> doEditContainer(WebContainer container, bool checkAcl)
    {
        // A refusal shows an informational message and is reported as Cancel, the same result a
        // cancelled edit gives.
        if (!CanEditContainer(container, checkAcl))
        {
            MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(),
                "Diese Reihe kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return DialogResult.Cancel;
        }
        // The access check is held for as long as the modal component is open and is disposed
        // after it closes.
        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, container?.Page))
        {
            // The component opens modal to the owner's Modal.
            var result = await ContainerEditComponentHelper.ShowContainerEditComponent(_owner.Modal, container);
            return result.Cancelled ? DialogResult.Cancel : DialogResult.OK;
        }
    }
}
