/*
 * Opens the payment-method editor as a Blazored modal and turns its close into a typed result. The
 * legal entity, payment method, new-model flag and caption go in as named component parameters.
 * The dialog is shown and awaited inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.PaymentMethods
{
    public static class ShopPaymentMethodComponentHelper
    {
        public static async Task<ShopPaymentMethodComponentResult> ShowShopPaymentMethodComponent(this IModalService modal,
            ShopLegalEntityModel legalEntity, ShopPaymentMethodModel paymentMethod, bool isNewModel = false, string caption = null)
        {
            ModalResult modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions modalOptions = new ModalOptions
                {
                    UseCustomLayout = true,
                };

                ModalParameters parameters = new ModalParameters();
                // nameof keeps these keys in step with the component's property names, which
                // Blazored matches by name when it sets parameters.
                parameters.Add(nameof(ShopPaymentMethodComponent.LegalEntity), legalEntity);
                parameters.Add(nameof(ShopPaymentMethodComponent.PaymentMethod), paymentMethod);
                parameters.Add(nameof(ShopPaymentMethodComponent.IsNewModel), isNewModel);
                parameters.Add(nameof(ShopPaymentMethodComponent.Caption), caption);

                IModalReference reference = modal.Show<ShopPaymentMethodComponent>(string.Empty, parameters, modalOptions);
                // Awaiting Result suspends until the dialog closes, however it is closed.
                return await reference.Result;
            });

            // Data is read only on a confirmed close; a cancelled or dismissed dialog returns
            // null, so callers must handle null.
            if (modalResult.Confirmed)
            {
                return modalResult.GetData<ShopPaymentMethodComponentResult>();
            }

            return null;
        }

    }
}
