/*
 * Defines the request for creating a room, plus the reminder and limit blocks that room responses
 * reuse. Optional parts are nullable: days, reminders, limits, and the options inside the update
 * blocks. Both serializers drop these parts from output when they are null, and they may be left
 * out of input. The Update classes are the request form, where options may be omitted.
 * ExchangeRoomRemindersApiModel and ExchangeRoomLimitsApiModel are the read form: they always
 * carry options, and they carry overrides as a key that is present but may be null.
 */
using Newtonsoft.Json;
using JsonIgnoreAttribute = System.Text.Json.Serialization.JsonIgnoreAttribute;
using JsonIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonPropertyNameAttribute = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace QuickUploader.RuntimeWebApiModels;

public sealed class ExchangeCreateRoomRequestApiModel
{
    [Newtonsoft.Json.JsonProperty("title", Required = Required.Always)]
    [JsonPropertyName("title")]
    public required string Title { get; set; }

    [Newtonsoft.Json.JsonProperty("kind", Required = Required.Always)]
    [JsonPropertyName("kind")]
    public required ExchangeRoomKindApiModel Kind { get; set; }

    /// <summary>
    /// Nullable, so an omitted or null days key leaves Days null, which is distinct from an
    /// explicit 0.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("days", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("days")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? Days { get; set; }

    [Newtonsoft.Json.JsonProperty("reminders", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("reminders")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ExchangeUpdateRoomRemindersApiModel Reminders { get; set; }

    [Newtonsoft.Json.JsonProperty("limits", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("limits")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ExchangeUpdateRoomLimitsApiModel Limits { get; set; }
}

/// <summary>
/// use_defaults must always be sent, while options may be absent or null without a deserialization
/// error.
/// </summary>
public sealed class ExchangeUpdateRoomRemindersApiModel
{
    [Newtonsoft.Json.JsonProperty("use_defaults", Required = Required.Always)]
    [JsonPropertyName("use_defaults")]
    public required bool UseDefaults { get; set; }

    [Newtonsoft.Json.JsonProperty("options", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("options")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ExchangeExpiryReminderOptionsApiModel Options { get; set; }
}

/// <summary>
/// Read form of the reminder block: options must be present and non-null, and overrides must be
/// present but may be null.
/// </summary>
public sealed class ExchangeRoomRemindersApiModel
{
    [Newtonsoft.Json.JsonProperty("use_defaults", Required = Required.Always)]
    [JsonPropertyName("use_defaults")]
    public required bool UseDefaults { get; set; }

    [Newtonsoft.Json.JsonProperty("options", Required = Required.Always)]
    [JsonPropertyName("options")]
    public required ExchangeExpiryReminderOptionsApiModel Options { get; set; }

    [Newtonsoft.Json.JsonProperty("overrides", Required = Required.AllowNull)]
    [JsonPropertyName("overrides")]
    public required ExchangeExpiryReminderOptionsApiModel Overrides { get; set; }
}

/// <summary>
/// The two sizes are megabytes held as long, the member count is an int, and all three keys are
/// required.
/// </summary>
public sealed class ExchangeRoomLimitOptionsApiModel
{
    [Newtonsoft.Json.JsonProperty("maximum_file_size_mb", Required = Required.Always)]
    [JsonPropertyName("maximum_file_size_mb")]
    public required long MaximumFileSizeMB { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_room_size_mb", Required = Required.Always)]
    [JsonPropertyName("maximum_room_size_mb")]
    public required long MaximumRoomSizeMB { get; set; }

    [Newtonsoft.Json.JsonProperty("maximum_members", Required = Required.Always)]
    [JsonPropertyName("maximum_members")]
    public required int MaximumMembers { get; set; }
}

/// <summary>
/// Request form of the limits block: use_defaults is mandatory and options may be omitted.
/// </summary>
public sealed class ExchangeUpdateRoomLimitsApiModel
{
    [Newtonsoft.Json.JsonProperty("use_defaults", Required = Required.Always)]
    [JsonPropertyName("use_defaults")]
    public required bool UseDefaults { get; set; }

    [Newtonsoft.Json.JsonProperty("options", NullValueHandling = NullValueHandling.Ignore)]
    [JsonPropertyName("options")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public ExchangeRoomLimitOptionsApiModel Options { get; set; }
}

/// <summary>
/// Unlike the update form, options must always be present, while overrides must appear but may be
/// null.
/// </summary>
public sealed class ExchangeRoomLimitsApiModel
{
    [Newtonsoft.Json.JsonProperty("use_defaults", Required = Required.Always)]
    [JsonPropertyName("use_defaults")]
    public required bool UseDefaults { get; set; }

    [Newtonsoft.Json.JsonProperty("options", Required = Required.Always)]
    [JsonPropertyName("options")]
    public required ExchangeRoomLimitOptionsApiModel Options { get; set; }

    [Newtonsoft.Json.JsonProperty("overrides", Required = Required.AllowNull)]
    [JsonPropertyName("overrides")]
    public required ExchangeRoomLimitOptionsApiModel Overrides { get; set; }
}
