/*
 * Shows the CMS-detected dialog through an IModalService extension and turns the modal's outcome
 * into an AskZpDetectedComponentResult. The modal is shown inside ModalRefCountGuard, and a
 * cancelled modal is treated as OpenExistingProject.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Websites.UI.Importing.AskZpCmsDetected
{
    public static class AskZpDetectedComponentHelper
    {
        /// <summary>
        /// Shows the NorvoFen-CMS-detected modal and returns the user's decision.
        /// Returns <see cref="AskZpDetectedDecision.OpenExistingProject"/> if the popup is closed without an explicit choice.
        /// </summary>
        public static async Task<AskZpDetectedComponentResult> ShowAskZpDetected(
            this IModalService modal,
            AskZpDetectedComponentInformation? information = null)
        {
            ModalResult result = await modal.doShowAskZpDetected(information);

            // A cancel (popup closed without a button, or component disposed) turns into a fresh
            // result with OpenExistingProject.
            if (result.Cancelled)
            {
                return new AskZpDetectedComponentResult
                {
                    Decision = AskZpDetectedDecision.OpenExistingProject,
                };
            }

            // Not cancelled, so the modal was closed by HidePopupOK, whose data is the component's
            // results object.
            AskZpDetectedComponentResult data = result.GetData<AskZpDetectedComponentResult>();
            return data;
        }

        private static async Task<ModalResult> doShowAskZpDetected(
            this IModalService modal,
            AskZpDetectedComponentInformation? information)
        {
            // The whole show-and-wait sequence runs inside ModalRefCountGuard.GuardCallAsync, and
            // its ModalResult is passed back unchanged.
            ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions modalOptions = new()
                {
                    UseCustomLayout = true,
                };

                ModalParameters parameters = new()
                {
                    { "Information", information },
                };

                // The title is empty because the popup header shows the application title itself.
                IModalReference moduleReference = modal.Show<AskZpDetectedComponent>(string.Empty, parameters, modalOptions);
                // Waits until the dialog is closed or cancelled.
                ModalResult r = await moduleReference.Result;
                return r;
            });
            return result;
        }
    }

    /// <summary>
    /// Result data returned from the modal popup.
    /// </summary>
    public sealed class AskZpDetectedComponentResult
    {
        /// <summary>
        /// Set only by HidePopupOK, or by the helper when the modal is cancelled.
        /// </summary>
        public AskZpDetectedDecision Decision { get; set; }
    }

    /// <summary>
    /// Information passed into the modal popup.
    /// </summary>
    public sealed class AskZpDetectedComponentInformation
    {
    }
}
