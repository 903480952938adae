using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Remote Shop Orders list result.
/// </summary>
public sealed record ShopRemoteOrdersListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("query")] ShopRemoteBackendQueryInfo Query,
    [property: JsonPropertyName("orders")] IReadOnlyList<JsonElement> Orders);

/// <summary>
/// Remote Shop account list result.
/// </summary>
public sealed record ShopRemoteAccountsListResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("query")] ShopRemoteBackendQueryInfo Query,
    [property: JsonPropertyName("accounts")] IReadOnlyList<JsonElement> Accounts);

/// <summary>
/// Remote Shop account detail result.
/// </summary>
public sealed record ShopRemoteAccountResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("query")] ShopRemoteBackendQueryInfo Query,
    [property: JsonPropertyName("account")] JsonElement Account);

/// <summary>
/// Remote Shop order detail result.
/// </summary>
public sealed record ShopRemoteOrderResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("shop")] ShopStateInfo Shop,
    [property: JsonPropertyName("query")] ShopRemoteBackendQueryInfo Query,
    [property: JsonPropertyName("order")] JsonElement Order,
    [property: JsonPropertyName("positions")] IReadOnlyList<JsonElement> Positions,
    [property: JsonPropertyName("events")] IReadOnlyList<JsonElement> Events);
