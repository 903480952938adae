using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AI
{
    /// <summary>
    /// Helper for showing <see cref="AiImageAltTextComponent" /> as a modal.
    /// </summary>
    public static class AiImageAltTextComponentHelper
    {
        /// <summary>
        /// Shows the AI image alt text modal and returns the selected alt text,
        /// or null if the user cancelled.
        /// </summary>
        /// <param name="modal">The modal service.</param>
        /// <param name="information">The modal input information.</param>
        /// <returns>The selected result, or null if cancelled.</returns>
        public static async Task<AiImageAltTextComponentResult?> ShowAiImageAltTextComponent(
            this IModalService modal,
            AiImageAltTextComponentInformation information)
            => await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                // A custom layout lets the component draw its own frame, which is why the title
                // passed below is empty.
                ModalOptions settings = new ModalOptions
                {
                    UseCustomLayout = true
                };

                ModalParameters parameters = new ModalParameters();
                // The key must match the component's Information parameter name, or Blazor will
                // not bind the input.
                parameters.Add(nameof(AiImageAltTextComponent.Information), information);

                IModalReference messageReference = modal.Show<AiImageAltTextComponent>(
                    string.Empty,
                    parameters,
                    settings);

                // Waits until the dialog closes.
                ModalResult result = await messageReference.Result;

                // Cancelling, whether by button or by closing the modal, yields null. Any other
                // close is read as an AiImageAltTextComponentResult, so the dialog must close with
                // data of that type.
                return result.Cancelled
                    ? null
                    : result.GetData<AiImageAltTextComponentResult>();
            });
    }
}
