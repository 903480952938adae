/*
 * Decides, before a publish, whether to show the producer-hosting notice or a plain yes/no
 * confirmation, and turns the user's choice into a publish-or-not boolean. Each public entry point
 * asks PublishNotifyBeforeController whether the notice applies, either by a count key or for a
 * manual publish. It then routes to handlePrePublishNoticeAsync or confirmPublishAsync. On the
 * notice path the user can open the project's publishing configuration through
 * EditProjectController, which forwards an optional callback, and the caller then gets false.
 * HandleQuotaExceededAsync shows the quota-exceeded variant of the same notice.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Publishing.Notifications
{
    internal static class ProducerHostingPublishNoticeFlowHelper
    {
        /// <summary>
        /// When the notice does not apply, this returns true without any confirmation, unlike the
        /// other two entry points. The notice itself is shown with a null SweetAlert service.
        /// </summary>
        public static async Task<bool> ConfirmPublishFromMenuAsync(
            IModalService modal,
            MainShellForm owner,
            string countLookupKey,
            Func<Task> onAfterFinishedSuccessfully = null)
        {
            if (!PublishNotifyBeforeController.TryPrepareProducerHostingNoticeByCount(countLookupKey))
            {
                return true;
            }

            return await handlePrePublishNoticeAsync(modal, null, owner, onAfterFinishedSuccessfully);
        }

        /// <summary>
        /// Not async: the task of whichever path is chosen is returned directly. Unlike
        /// ConfirmManualPublishAsync, this also forwards the callback to the configuration dialog.
        /// </summary>
        public static Task<bool> ConfirmPublishToTestServerFromMenuAsync(
            IModalService modal,
            IAsyncSweetAlertService swal,
            MainShellForm owner,
            Func<Task> onAfterFinishedSuccessfully = null)
        {
            if (!PublishNotifyBeforeController.TryPrepareProducerHostingNoticeForManualPublish())
            {
                return confirmPublishAsync(modal, swal);
            }

            return handlePrePublishNoticeAsync(modal, swal, owner, onAfterFinishedSuccessfully);
        }

        /// <summary>
        /// Same routing as ConfirmPublishToTestServerFromMenuAsync with the condition inverted, but
        /// no callback reaches the configuration dialog.
        /// </summary>
        public static async Task<bool> ConfirmManualPublishAsync(IModalService modal, IAsyncSweetAlertService swal, MainShellForm owner)
        {
            if (PublishNotifyBeforeController.TryPrepareProducerHostingNoticeForManualPublish())
            {
                return await handlePrePublishNoticeAsync(modal, swal, owner, null);
            }

            return await confirmPublishAsync(modal, swal);
        }

        private static async Task<bool> confirmPublishAsync(IModalService modal, IAsyncSweetAlertService swal)
        {
            // No (Button2) is the default button, so accepting the default cancels; only Yes
            // counts as confirmation.
            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
                modal,
                swal,
                new MessageBoxComponentInformation
                {
                    Text = Resources.SR_ConfirmPublish,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                    Icon = System.Windows.Forms.MessageBoxIcon.Question,
                    DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
                }
                    .SetButtonText(System.Windows.Forms.DialogResult.Yes, Resources.SR_Publish)
                    .SetButtonText(System.Windows.Forms.DialogResult.No, Resources.SR_Cancel));

            return result.Result == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Nothing is returned; only the OpenPublishingConfiguration choice leads anywhere, and it
        /// opens the configuration without a callback.
        /// </summary>
        public static async Task HandleQuotaExceededAsync(IModalService modal, MainShellForm owner)
        {
            ProducerHostingPublishNoticeAction action = await ProducerHostingPublishNoticeMessageBoxHelper.ShowProducerHostingPublishNoticeMessageBox(
                modal,
                null,
                ProducerHostingPublishNoticeMode.QuotaExceeded);

            if (action == ProducerHostingPublishNoticeAction.OpenPublishingConfiguration)
            {
                await new EditProjectController(owner, modal).ConfigurePublishing(null);
            }
        }

        /// <summary>
        /// Gives true only for StartPublish. Any other action yields false, so the caller does not
        /// publish.
        /// </summary>
        private static async Task<bool> handlePrePublishNoticeAsync(
            IModalService modal,
            IAsyncSweetAlertService swal,
            MainShellForm owner,
            Func<Task> onAfterFinishedSuccessfully)
        {
            ProducerHostingPublishNoticeAction action = await ProducerHostingPublishNoticeMessageBoxHelper.ShowProducerHostingPublishNoticeMessageBox(
                modal,
                swal,
                ProducerHostingPublishNoticeMode.BeforePublish);

            if (action == ProducerHostingPublishNoticeAction.StartPublish)
            {
                return true;
            }

            // The configuration dialog is awaited to completion, yet false is still returned
            // afterwards. The publish continues only through the callback, if one was passed.
            if (action == ProducerHostingPublishNoticeAction.OpenPublishingConfiguration)
            {
                await new EditProjectController(owner, modal).ConfigurePublishing(onAfterFinishedSuccessfully);
            }

            return false;
        }
    }
}
