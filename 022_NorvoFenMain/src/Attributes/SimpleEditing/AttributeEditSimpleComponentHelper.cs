/*
 * Opens the simple attribute editor as a modal and turns its outcome into a typed result. The
 * public method calls the private one, which passes the Information object as a parameter and
 * awaits the modal inside ModalRefCountGuard.GuardCallAsync. The public method then maps that
 * outcome for its caller.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Attributes.SimpleEditing
{
    public static class AttributeEditSimpleComponentHelper
    {
        public static async Task<AttributeEditSimpleComponentResult?> ShowAttributeEditSimpleComponentIntelli(
            this IModalService modal,
            AttributeEditSimpleComponentInformation information)
        {
            var result = await modal.ShowAttributeEditSimpleComponent(information);
            // A cancelled modal yields null; any other outcome is read with GetData as an
            // AttributeEditSimpleComponentResult, so callers test for null instead of Cancelled.
            return result switch
            {
                { Cancelled: true } => null,
                _ => result.GetData<AttributeEditSimpleComponentResult>()
            };
        }

        private static async Task<ModalResult> ShowAttributeEditSimpleComponent(
            this IModalService modal,
            AttributeEditSimpleComponentInformation information)
        {
            var result = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new ModalOptions { UseCustomLayout = true };

                var parameters = new ModalParameters
                {
                    { nameof(AttributeEditSimpleComponent.Information), information }
                };

                var modalReference = modal.Show<AttributeEditSimpleComponent>(string.Empty, parameters, options);

                var modalResult = await modalReference.Result;

                return modalResult;
            });

            return result;
        }
    }
}
