/*
 * Holds the editable settings of one shop payment method as a mutable record. The PayPal, Stripe
 * and invoice fields sit side by side whatever Type holds.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

namespace NorvoFen.Main.Shop.UI.PaymentMethods
{
	/// <summary>
	/// As a record, two instances compare equal when every property matches, which allows comparing
	/// edited and original copies.
	/// </summary>
	public sealed record ShopPaymentMethodEditModel
	{
		public ShopPaymentMethod Type { get; set; }

		public string Name { get; set; }

		public bool IsActive { get; set; }

		public decimal Amount { get; set; }

		public ShopAmountMode AmountMode { get; set; }

		public int VatFactorToUse { get; set; }		
		public string PayPalApiUserName { get; set; }
		public string PayPalApiPassword { get; set; }
		public string PayPalSignature { get; set; }
		public string StripePublicApiKey { get; set; }
		public string StripeApiKey { get; set; }
		
		public string InvoiceIban { get; set; }
		public string InvoiceBic { get; set; }
		public string InvoiceBankName { get; set; }
		public int InvoiceDueDays { get; set; }

		public string AdditionalDetails { get; set; }
		public string PaymentInstructions { get; set; }
	}
}
