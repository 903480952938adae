/*
 * Picks the edit dialog for a payment method type and returns a new instance of it. The caller
 * then calls Initialize with the model, which stores it and runs the form's DoInitialize hook.
 */
namespace NorvoFen.Main.Shop.PaymentMethods.Base
{
    using System;
    using ViaCreditCardStripe;
    using ViaInvoice;
    using ViaManual;
    using ViaNachnahme;
    using ViaPayPal;
    using ViaVorkasse;
    using RuntimeBusinessLogic.Shop.Models.Helper;

    public static class PaymentMethodFormFactory
    {
        /// <summary>
        /// Creates adequate form.
        /// </summary>
        /// <param name="type">Pay method type.</param>
        /// <returns>Relevant form.</returns>
        public static PaymentMethodEditFormBase CreateForm(ShopPaymentMethod type)
        {
            switch (type)
            {
                case ShopPaymentMethod.PayPal:
                    return new ShopPaymentMethodViaPayPalEditForm();
                case ShopPaymentMethod.CreditCard:
                    return new ShopPaymentMethodViaCreditCardStripeEditForm();
                case ShopPaymentMethod.BankTransfer:
                    return new ShopPaymentMethodViaVorkasseEditForm();
                case ShopPaymentMethod.Invoice:
                    return new ShopPaymentMethodViaInvoiceEditForm();
                case ShopPaymentMethod.CashOnDelivery:
                    return new ShopPaymentMethodViaNachnahmeEditForm();
                case ShopPaymentMethod.Other:
                    return new ShopPaymentMethodViaManualEditForm();
                // Any value without a case, such as an integer cast to ShopPaymentMethod that
                // matches no member, throws ArgumentOutOfRangeException carrying that value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
