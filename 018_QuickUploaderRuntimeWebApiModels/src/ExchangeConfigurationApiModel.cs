/*
 * Defines the exchange settings contract and the enums it uses. Every type carries attributes for
 * both Newtonsoft.Json and System.Text.Json, so either serializer reads and writes the same
 * snake_case keys. ExchangeConfigurationApiModel holds the settings and nests
 * ExchangeExpiryReminderOptionsApiModel. The response wraps those settings with a source string,
 * the set request wraps them with a confirm flag, and the reset request carries only that flag.
 * Enums travel as their member names rather than as numbers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using JsonPropertyNameAttribute = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace QuickUploader.RuntimeWebApiModels;

/// <summary>
/// Newtonsoft converter for the exchange enums. DefaultNamingStrategy writes member names exactly
/// as declared. Because allowIntegerValues is false, an integer is not accepted in place of a name.
/// </summary>
public sealed class ExchangeStringEnumConverter : StringEnumConverter
{
    public ExchangeStringEnumConverter()
        : base(new DefaultNamingStrategy(), false)
    {
    }
}

[JsonConverter(typeof(ExchangeStringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<ExchangeModeApiModel>))]
public enum ExchangeModeApiModel
{
    Disabled,
    Optional,
    Required
}

/// <summary>
/// Room kinds are written as their names, for example "Send", under both serializers.
/// </summary>
[JsonConverter(typeof(ExchangeStringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<ExchangeRoomKindApiModel>))]
public enum ExchangeRoomKindApiModel
{
    Send,
    Request,
    Room
}

/// <summary>
/// Flags enum whose values combine bitwise: Upload | Download = 1 | 2 = 3, which is the named
/// member Both, and None is 0.
/// </summary>
[JsonConverter(typeof(ExchangeStringEnumConverter))]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<ExchangeRoomRightsApiModel>))]
[System.Flags]
public enum ExchangeRoomRightsApiModel
{
    None = 0,
    Upload = 1,
    Download = 2,
    Both = Upload | Download
}

/// <summary>
/// Every key is mandatory. With Required.Always, Newtonsoft rejects a key that is missing or null.
/// The C# required modifier forces object initializers to set each property, and System.Text.Json
/// also treats required members as mandatory when reading.
/// </summary>
public sealed class ExchangeConfigurationApiModel
{
    [Newtonsoft.Json.JsonProperty("mode", Required = Required.Always)]
    [JsonPropertyName("mode")]
    public required ExchangeModeApiModel Mode { get; set; }

    /// <summary>
    /// Required.AllowNull means the storage_path key must appear, but its value may be null.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("storage_path", Required = Required.AllowNull)]
    [JsonPropertyName("storage_path")]
    public required string StoragePath { get; set; }

    [Newtonsoft.Json.JsonProperty("default_lifetime_days", Required = Required.Always)]
    [JsonPropertyName("default_lifetime_days")]
    public required int DefaultLifetimeDays { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_lifetime_days", Required = Required.Always)]
    [JsonPropertyName("maximum_lifetime_days")]
    public required int MaximumLifetimeDays { get; set; }

    /// <summary>
    /// Sizes are in megabytes and held as long, while the day and member counts are int.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("maximum_file_size_mb", Required = Required.Always)]
    [JsonPropertyName("maximum_file_size_mb")]
    public required long MaximumFileSizeMB { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_room_size_mb", Required = Required.Always)]
    [JsonPropertyName("maximum_room_size_mb")]
    public required long MaximumRoomSizeMB { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_members", Required = Required.Always)]
    [JsonPropertyName("maximum_members")]
    public required int MaximumMembers { get; set; }

    [Newtonsoft.Json.JsonProperty("require_malware_scan", Required = Required.Always)]
    [JsonPropertyName("require_malware_scan")]
    public required bool RequireMalwareScan { get; set; }

    [Newtonsoft.Json.JsonProperty("code_lifetime_minutes", Required = Required.Always)]
    [JsonPropertyName("code_lifetime_minutes")]
    public required int CodeLifetimeMinutes { get; set; }

    [Newtonsoft.Json.JsonProperty("guest_session_minutes", Required = Required.Always)]
    [JsonPropertyName("guest_session_minutes")]
    public required int GuestSessionMinutes { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_code_attempts", Required = Required.Always)]
    [JsonPropertyName("maximum_code_attempts")]
    public required int MaximumCodeAttempts { get; set; }

    [Newtonsoft.Json.JsonProperty("code_resend_seconds", Required = Required.Always)]
    [JsonPropertyName("code_resend_seconds")]
    public required int CodeResendSeconds { get; set; }

    [Newtonsoft.Json.JsonProperty("audit_retention_days", Required = Required.Always)]
    [JsonPropertyName("audit_retention_days")]
    public required int AuditRetentionDays { get; set; }

    [Newtonsoft.Json.JsonProperty("expiry_reminders", Required = Required.Always)]
    [JsonPropertyName("expiry_reminders")]
    public required ExchangeExpiryReminderOptionsApiModel ExpiryReminders { get; set; }

    /// <summary>
    /// Must be present and not null; an empty JSON object {} is still valid and yields an empty
    /// dictionary.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("text_overrides", Required = Required.Always)]
    [JsonPropertyName("text_overrides")]
    public required Dictionary<string, string> TextOverrides { get; set; }
}

public sealed class ExchangeExpiryReminderOptionsApiModel
{
    [Newtonsoft.Json.JsonProperty("enabled", Required = Required.Always)]
    [JsonPropertyName("enabled")]
    public required bool Enabled { get; set; }

    [Newtonsoft.Json.JsonProperty("days_before_expiry", Required = Required.Always)]
    [JsonPropertyName("days_before_expiry")]
    public required int DaysBeforeExpiry { get; set; }

    [Newtonsoft.Json.JsonProperty("notify_owner", Required = Required.Always)]
    [JsonPropertyName("notify_owner")]
    public required bool NotifyOwner { get; set; }

    [Newtonsoft.Json.JsonProperty("notify_guests", Required = Required.Always)]
    [JsonPropertyName("notify_guests")]
    public required bool NotifyGuests { get; set; }

    [Newtonsoft.Json.JsonProperty("language", Required = Required.Always)]
    [JsonPropertyName("language")]
    public required string Language { get; set; }
}

/// <summary>
/// Pairs the settings with a source string whose allowed values are not constrained by this type.
/// </summary>
public sealed class ExchangeConfigurationResponseApiModel
{
    [Newtonsoft.Json.JsonProperty("source", Required = Required.Always)]
    [JsonPropertyName("source")]
    public required string Source { get; set; }

    [Newtonsoft.Json.JsonProperty("settings", Required = Required.Always)]
    [JsonPropertyName("settings")]
    public required ExchangeConfigurationApiModel Settings { get; set; }
}

public sealed class ExchangeSetConfigurationRequestApiModel
{
    [Newtonsoft.Json.JsonProperty("settings", Required = Required.Always)]
    [JsonPropertyName("settings")]
    public required ExchangeConfigurationApiModel Settings { get; set; }

    /// <summary>
    /// The serializer only enforces that the key is present, so false deserializes normally, and
    /// acting on the flag is left to the receiving code.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("confirm", Required = Required.Always)]
    [JsonPropertyName("confirm")]
    public required bool Confirm { get; set; }
}

/// <summary>
/// Carries only the confirm flag, with no settings, under the same presence rule.
/// </summary>
public sealed class ExchangeResetConfigurationRequestApiModel
{
    [Newtonsoft.Json.JsonProperty("confirm", Required = Required.Always)]
    [JsonPropertyName("confirm")]
    public required bool Confirm { get; set; }
}
