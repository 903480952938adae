/*
 * Builds and shows the producer-hosting notice in one of two modes and maps the pressed button to
 * a ProducerHostingPublishNoticeAction. The extension method builds the box contents with
 * makeMessageBoxInformation, shows it through MessageBoxComponentHelper, and converts the
 * DialogResult with mapResult. Both helpers switch on the same mode, so the meaning of Yes, No and
 * Cancel must stay in step between them when buttons change.
 */
using System.Threading.Tasks;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.Publishing.Notifications
{
    public static class ProducerHostingPublishNoticeMessageBoxHelper
    {
        public static async Task<ProducerHostingPublishNoticeAction> ShowProducerHostingPublishNoticeMessageBox(
            this IModalService modal,
            IAsyncSweetAlertService swal,
            ProducerHostingPublishNoticeMode mode)
        {
            MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
                modal,
                swal,
                makeMessageBoxInformation(mode));

            return mapResult(mode, result.Result);
        }

        /// <summary>
        /// QuotaExceeded gets a two-button Yes/No box whose default is the second (No, which
        /// closes). Every other mode falls through to the three-button pre-publish layout.
        /// </summary>
        private static MessageBoxComponentInformation makeMessageBoxInformation(ProducerHostingPublishNoticeMode mode)
        {
            if (mode == ProducerHostingPublishNoticeMode.QuotaExceeded)
            {
                return new MessageBoxComponentInformation
                {
                    Text = "Sorry, Ihre Website ist für unseren\r\nTestserver zu groß",
                    Caption = "Information",
                    Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                    Icon = System.Windows.Forms.MessageBoxIcon.Information,
                    DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
                }
                    .SetButtonText(System.Windows.Forms.DialogResult.Yes, "Eigenen Server einrichten")
                    .SetButtonText(System.Windows.Forms.DialogResult.No, "Schließen");
            }

            // Here No is the button for setting up the user's own server, so mapResult turns No
            // into OpenPublishingConfiguration rather than a refusal. Yes (Start) is the default
            // button.
            return new MessageBoxComponentInformation
            {
                Text = "Ihre Website wird jetzt auf\r\nunseren Testserver veröffentlicht",
                Caption = "Veröffentlichen",
                Buttons = System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                Icon = System.Windows.Forms.MessageBoxIcon.Information,
                DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1
            }
                .SetButtonText(System.Windows.Forms.DialogResult.Yes, "Start")
                .SetButtonText(System.Windows.Forms.DialogResult.No, "Eigenen Server einrichten")
                .SetButtonText(System.Windows.Forms.DialogResult.Cancel, "Abbrechen");
        }

        /// <summary>
        /// Worked cases: BeforePublish with Yes gives StartPublish; BeforePublish with No gives
        /// OpenPublishingConfiguration; QuotaExceeded with No gives Close. Cancel, any other
        /// result, and any unknown mode all map to Close.
        /// </summary>
        private static ProducerHostingPublishNoticeAction mapResult(
            ProducerHostingPublishNoticeMode mode,
            System.Windows.Forms.DialogResult result) =>
            mode switch
            {
                ProducerHostingPublishNoticeMode.BeforePublish => result switch
                {
                    System.Windows.Forms.DialogResult.Yes => ProducerHostingPublishNoticeAction.StartPublish,
                    System.Windows.Forms.DialogResult.No => ProducerHostingPublishNoticeAction.OpenPublishingConfiguration,
                    _ => ProducerHostingPublishNoticeAction.Close
                },
                ProducerHostingPublishNoticeMode.QuotaExceeded => result == System.Windows.Forms.DialogResult.Yes
                    ? ProducerHostingPublishNoticeAction.OpenPublishingConfiguration
                    : ProducerHostingPublishNoticeAction.Close,
                _ => ProducerHostingPublishNoticeAction.Close
            };
    }
}
