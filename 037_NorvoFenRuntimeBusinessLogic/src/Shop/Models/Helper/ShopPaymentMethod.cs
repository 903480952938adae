namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

/// <summary>The kind of a payment method; the callers name several kinds in more than one way.</summary>
public enum ShopPaymentMethod
{
    Manual = 0,
    Anything = Manual,
    Other = Manual,

    PayPal = 1,
    Paypal = PayPal,
    ViaPayPal = PayPal,

    Stripe = 2,
    CreditCardStripe = Stripe,
    CreditCard = Stripe,

    Prepayment = 3,
    AdvancedPayment = Prepayment,
    InAdvance = Prepayment,
    PaymentInAdvance = Prepayment,
    ViaVorkasse = Prepayment,
    BankTransfer = Prepayment,

    Invoice = 4,
    ViaInvoice = Invoice,
    BillSepa = Invoice,

    Cod = 5,
    CashOnDelivery = Cod,
    PayOnDelivery = Cod,
    PaymentOnDelivery = Cod,

    Collection = 6,
    PaymentOnlineOrPickup = Collection,

    Mollie = 7,
}
