/*
 * Positional records define the JSON shape of a shop payment-method mutation result for
 * System.Text.Json, with each property given a fixed snake_case key through JsonPropertyName.
 * ShopPaymentMethodMutationResult nests the shared metadata, mutation, project and shop-state
 * records next to one ShopPaymentMethodInfo. Renaming a C# property leaves the JSON key unchanged,
 * but editing a JsonPropertyName string changes the wire format.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// PaymentMethod is non-nullable and must always be supplied. DeletedPaymentMethod is the only
    /// nullable member, so a result can report a method without any deleted one.
    /// </summary>
    public sealed record ShopPaymentMethodMutationResult
    (
        [property: JsonPropertyName("metadata")]
        AutomationToolResultMetadata Metadata,
        [property: JsonPropertyName("mutation")]
        AutomationMutationInfo Mutation,
        [property: JsonPropertyName("project")]
        ProjectInfo Project,
        [property: JsonPropertyName("shop")]
        ShopStateInfo Shop,
        [property: JsonPropertyName("payment_method")]
        ShopPaymentMethodInfo PaymentMethod,
        [property: JsonPropertyName("deleted_payment_method")]
        ShopPaymentMethodInfo? DeletedPaymentMethod
    );

    /// <summary>
    /// The PayPal password, the PayPal signature and the Stripe API key appear only as booleans
    /// saying whether they are configured. The Stripe public key, the PayPal API user name and the
    /// invoice bank details are carried as nullable strings.
    /// </summary>
    public sealed record ShopPaymentMethodInfo
    (
        [property: JsonPropertyName("id")]
        int Id,
        [property: JsonPropertyName("legal_entity_id")]
        int LegalEntityId,
        [property: JsonPropertyName("legal_entity_name")]
        string LegalEntityName,
        [property: JsonPropertyName("name")]
        string Name,
        [property: JsonPropertyName("type")]
        string Type,
        [property: JsonPropertyName("is_active")]
        bool IsActive,
        [property: JsonPropertyName("order_position")]
        int OrderPosition,
        [property: JsonPropertyName("vat_factor_to_use")]
        int VatFactorToUse,
        [property: JsonPropertyName("amount")]
        decimal Amount,
        [property: JsonPropertyName("amount_mode")]
        string AmountMode,
        [property: JsonPropertyName("additional_details")]
        string? AdditionalDetails,
        [property: JsonPropertyName("payment_instructions")]
        string? PaymentInstructions,
        [property: JsonPropertyName("paypal_api_user_name")]
        string? PayPalApiUserName,
        [property: JsonPropertyName("paypal_api_password_configured")]
        bool PayPalApiPasswordConfigured,
        [property: JsonPropertyName("paypal_signature_configured")]
        bool PayPalSignatureConfigured,
        [property: JsonPropertyName("stripe_public_api_key")]
        string? StripePublicApiKey,
        [property: JsonPropertyName("stripe_api_key_configured")]
        bool StripeApiKeyConfigured,
        [property: JsonPropertyName("invoice_iban")]
        string? InvoiceIban,
        [property: JsonPropertyName("invoice_bic")]
        string? InvoiceBic,
        [property: JsonPropertyName("invoice_bank_name")]
        string? InvoiceBankName,
        [property: JsonPropertyName("invoice_due_days")]
        int InvoiceDueDays
    );
}
