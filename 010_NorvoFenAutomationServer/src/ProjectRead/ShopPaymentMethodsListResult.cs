/*
 * Immutable JSON result for listing shop payment methods. It pairs tool metadata, project and shop
 * state with a count and the list of ShopPaymentMethodInfo.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The record does not check that Count matches the length of PaymentMethods.
/// </summary>
public sealed record ShopPaymentMethodsListResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("shop")]
    ShopStateInfo Shop,

    [property: JsonPropertyName("count")]
    int Count,

    [property: JsonPropertyName("payment_methods")]
    IReadOnlyList<ShopPaymentMethodInfo> PaymentMethods);
