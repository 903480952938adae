/*
 * Models the room data returned by the exchange API: a single room, a page of rooms, and a room
 * together with the caller's relation to it. ExchangeRoomApiModel reuses the reminder and limit
 * read forms and the kind enum, so those serialize as their own declarations define. Every room
 * property is required except limits, which both serializers omit when null.
 */
using Newtonsoft.Json;
using System;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;
using JsonIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonPropertyNameAttribute = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace QuickUploader.RuntimeWebApiModels;

/// <summary>
/// Carries Guid and DateTime values, which the serializers write in their standard text forms.
/// </summary>
public sealed class ExchangeRoomApiModel
{
    [Newtonsoft.Json.JsonProperty("id", Required = Required.Always)]
    [JsonPropertyName("id")]
    public required Guid Id { get; set; }

    [Newtonsoft.Json.JsonProperty("title", Required = Required.Always)]
    [JsonPropertyName("title")]
    public required string Title { get; set; }

    [Newtonsoft.Json.JsonProperty("kind", Required = Required.Always)]
    [JsonPropertyName("kind")]
    public required ExchangeRoomKindApiModel Kind { get; set; }

    [Newtonsoft.Json.JsonProperty("created_utc", Required = Required.Always)]
    [JsonPropertyName("created_utc")]
    public required DateTime CreatedUtc { get; set; }

    [Newtonsoft.Json.JsonProperty("expires_utc", Required = Required.Always)]
    [JsonPropertyName("expires_utc")]
    public required DateTime ExpiresUtc { get; set; }

    [Newtonsoft.Json.JsonProperty("closed", Required = Required.Always)]
    [JsonPropertyName("closed")]
    public required bool Closed { get; set; }

    [Newtonsoft.Json.JsonProperty("active", Required = Required.Always)]
    [JsonPropertyName("active")]
    public required bool Active { get; set; }

    [Newtonsoft.Json.JsonProperty("website_url", Required = Required.Always)]
    [JsonPropertyName("website_url")]
    public required string WebsiteUrl { get; set; }

    [Newtonsoft.Json.JsonProperty("reminders", Required = Required.Always)]
    [JsonPropertyName("reminders")]
    public required ExchangeRoomRemindersApiModel Reminders { get; set; }

    /// <summary>
    /// Optional: absent or null limits leave this property null, so readers must check it before
    /// use.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("limits", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("limits")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ExchangeRoomLimitsApiModel Limits { get; set; }
}

public sealed class ExchangeRoomResponseApiModel
{
    [Newtonsoft.Json.JsonProperty("room", Required = Required.Always)]
    [JsonPropertyName("room")]
    public required ExchangeRoomApiModel Room { get; set; }
}

/// <summary>
/// One page of rooms. Every key is required, including next_offset, so a page with an empty Items
/// array is still complete.
/// </summary>
public sealed class ExchangeRoomsResponseApiModel
{
    [Newtonsoft.Json.JsonProperty("items", Required = Required.Always)]
    [JsonPropertyName("items")]
    public required ExchangeRoomApiModel[] Items { get; set; }

    [Newtonsoft.Json.JsonProperty("offset", Required = Required.Always)]
    [JsonPropertyName("offset")]
    public required int Offset { get; set; }

    [Newtonsoft.Json.JsonProperty("limit", Required = Required.Always)]
    [JsonPropertyName("limit")]
    public required int Limit { get; set; }

    [Newtonsoft.Json.JsonProperty("has_more", Required = Required.Always)]
    [JsonPropertyName("has_more")]
    public required bool HasMore { get; set; }

    /// <summary>
    /// Nullable with AllowNull: the key must appear in input, and null is a permitted value.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("next_offset", Required = Required.AllowNull)]
    [JsonPropertyName("next_offset")]
    public required int? NextOffset { get; set; }
}

public sealed class ExchangeRoomDetailsResponseApiModel
{
    [Newtonsoft.Json.JsonProperty("room", Required = Required.Always)]
    [JsonPropertyName("room")]
    public required ExchangeRoomApiModel Room { get; set; }

    [Newtonsoft.Json.JsonProperty("is_owner", Required = Required.Always)]
    [JsonPropertyName("is_owner")]
    public required bool IsOwner { get; set; }

    /// <summary>
    /// Flags value: Both (3) means upload and download together, and None (0) means neither.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("rights", Required = Required.Always)]
    [JsonPropertyName("rights")]
    public required ExchangeRoomRightsApiModel Rights { get; set; }

    /// <summary>
    /// The key is required, but the Guid itself may be null.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("member_id", Required = Required.AllowNull)]
    [JsonPropertyName("member_id")]
    public required Guid? MemberId { get; set; }
}
