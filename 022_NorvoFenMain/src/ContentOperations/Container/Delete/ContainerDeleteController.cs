/*
 * Deletes containers after up to two confirmation steps. The first is a Yes/No question, asked
 * unless WantConfirm is false. The second is a warning from the symlink helper about articles that
 * are symlink targets. Both steps can be answered by the caller's ConfirmAsync delegate instead of
 * a message box, so tests or batch callers can answer them. The result tells the caller which
 * outcome happened: None if the symlink step stopped the delete, WasCanceled if the user declined
 * or there was nothing to delete, and WasDeleted otherwise.
 */
using System.Windows.Forms;
using System.Linq;
using MoreLinq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

using System.Threading.Tasks;
using NorvoFen.Main.ContentOperations.Symlink.Delete;

namespace NorvoFen.Main.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteController
    {
        public async Task<ContainerDeleteResultInformation> DeleteContainersAsync(WebContainer[] containers, ContainerDeleteInformation info = null)
        {
            // A null info means the defaults: ask for confirmation, use the recycler, show a real
            // message box.
            if (info == null)
            {
                info = new ContainerDeleteInformation();
            }
            // The text switches between singular and plural on the count. Button2 (No) is the
            // default button, so pressing Enter does not delete.
            if (containers.Any() && info.WantConfirm && !await confirmDeleteAsync(info, new MessageBoxComponentInformation
            {
                Owner = MainHost.GetIntelligentActiveForm(),
                Text = containers.Length == 1 ? "Möchten Sie den Container wirklich löschen?" : "Möchten Sie die Container wirklich löschen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }
                .SetButtonText(DialogResult.Yes, "Container löschen")
                .SetButtonText(DialogResult.No, Resources.SR_Cancel)))
            {
                // Declining empties the array instead of returning early. The checks below are
                // skipped, and control falls through to WasCanceled.
                containers = [];
            }
            // The target check is passed as a lambda, so the warner decides whether it runs at
            // all. Any answer other than Continue returns None, which is a different result from
            // the WasCanceled a declined first question gives.
            if (containers.Any() && await SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetAsync(MainHost.GetIntelligentActiveForm(), containers.Length,
                    () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(containers),
                    info.ConfirmAsync) != SymlinkDeleteWarnResult.Continue)
            {
                return new ContainerDeleteResultInformation {DeleteResult = ContainerDeleteResult.None};
            }
            else
            {
                if (containers.Any())
                {
                    return deleteContainersCore(containers, info);
                }
            }

            // Also reached when an empty array is passed in, so empty input reports WasCanceled,
            // not WasDeleted.
            return new ContainerDeleteResultInformation { DeleteResult = ContainerDeleteResult.WasCanceled };
        }

        private static async Task<bool> confirmDeleteAsync(ContainerDeleteInformation info, MessageBoxComponentInformation information)
        {
            // A supplied ConfirmAsync replaces the message box entirely. Only a Yes answer counts
            // as confirmed.
            var confirm = info.ConfirmAsync == null ? MainHost.Instance.MessageBoxShow(information) : await info.ConfirmAsync(information);
            return confirm == DialogResult.Yes;
        }

        private static ContainerDeleteResultInformation deleteContainersCore(WebContainer[] containers, ContainerDeleteInformation info)
        {
            containers.ForEach(container =>
            {
                // The recycler is notified per container, before Delete runs, while the container
                // still exists.
                if (info.WantRecycler)
                {
                    new RecyclerItemDeletionNotifier(container.WebProject).NotifyAboutToDelete(container, true);
                }

                container.Delete();
            });
            // WasDeleted is returned once the loop finishes; there is no per-container result.
            return new ContainerDeleteResultInformation { DeleteResult = ContainerDeleteResult.WasDeleted };
        }
    }
}
