/*
 * Holds six integer counts of shop entities; System.Text.Json writes them under the snake_case
 * keys given, such as article_count.
 */
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The record is positional, so the constructor sets each count once, and nothing here checks for
/// negative values.
/// </summary>
public sealed record ShopCountsInfo(
  [property: JsonPropertyName("legal_entity_count")]
  int LegalEntityCount,
  [property: JsonPropertyName("category_count")]
  int CategoryCount,
  [property: JsonPropertyName("article_count")]
  int ArticleCount,
  [property: JsonPropertyName("discount_count")]
  int DiscountCount,
  [property: JsonPropertyName("payment_method_count")]
  int PaymentMethodCount,
  [property: JsonPropertyName("shipment_cost_set_count")]
  int ShipmentCostSetCount
);
