/*
 * Deletes page containers after an optional yes/no confirmation and a warning step about symlink
 * target articles. It can notify the recycler before each deletion. The outcome is reported as
 * WasDeleted, None or WasCanceled.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using WebForms = System.Windows.Forms;
using MoreLinq;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteController
    {
        public ContainerDeleteResultInformation DeleteContainers(WebContainer[] containers,
            ContainerDeleteInformation? info = null)
        {
            // A null info means the defaults: confirm first and notify the recycler.
            info ??= new ContainerDeleteInformation();
            if (containers.Any())
            {
                // With WantConfirm false the dialog is skipped; otherwise only Yes continues. The
                // text switches between singular and plural, and No is the default button.
                if (!info.WantConfirm || MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = MainHost.GetIntelligentActiveForm(),
                    Text = containers.Length == 1 ? "Möchten Sie den Container wirklich löschen?" : "Möchten Sie die Container wirklich löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = WebForms.MessageBoxButtons.YesNo,
                    Icon = WebForms.MessageBoxIcon.Question,
                    DefaultButton = WebForms.MessageBoxDefaultButton.Button2
                }.SetButtonText(WebForms.DialogResult.Yes, "Container löschen").SetButtonText(WebForms.DialogResult.No, Resources.SR_Cancel)) == WebForms.DialogResult.Yes)
                {
                    // The symlink target check is passed as a lambda, so the warner decides
                    // whether and when to run it.
                    SymlinkDeleteWarnResult result = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(MainHost.GetIntelligentActiveForm(), containers.Length, () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(containers));
                    // Any result other than OK returns None rather than WasCanceled. Callers can
                    // therefore tell a declined symlink warning apart from a declined confirmation
                    // or empty input.
                    if (result == SymlinkDeleteWarnResult.OK)
                    {
                        containers.ForEach(container =>
                        {
                            // The recycler is told about each container just before its own Delete
                            // call, while the container still exists.
                            if (info.WantRecycler)
                                new RecyclerItemDeletionNotifier(container.WebProject).NotifyAboutToDelete(container, true);
                            container.Delete();
                        });
                        return new ContainerDeleteResultInformation { DeleteResult = ContainerDeleteResult.WasDeleted };
                    }

                    return new ContainerDeleteResultInformation { DeleteResult = ContainerDeleteResult.None };
                }
            }
            // Reached for an empty array or a No answer; both count as canceled.
            return new ContainerDeleteResultInformation { DeleteResult = ContainerDeleteResult.WasCanceled };
        }
    }
}
