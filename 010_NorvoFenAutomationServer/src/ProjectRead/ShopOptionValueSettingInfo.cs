/*
 * Immutable record describing one shop option setting, serialized to JSON with snake_case names.
 * It carries the stored value, the default and the effective value, plus a customized flag. It
 * also holds password-configured flags, a list of drop-down choices, integer bounds and
 * required-if validation fields. Drop-down choices use ShopOptionValueDropDownInfo.
 */
namespace NorvoFen.AutomationServer.ProjectRead;

using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The JsonPropertyName strings, not the C# names, define the JSON contract, so renaming a
/// parameter keeps the output unchanged. PersistedId is nullable and is written as null when
/// absent. Record equality compares DropDownValues by list reference, not by element.
/// </summary>
public sealed record ShopOptionValueSettingInfo(
    [property: JsonPropertyName("key")]
    string Key,

    [property: JsonPropertyName("persisted_id")]
    int? PersistedId,

    [property: JsonPropertyName("category_id")]
    string CategoryId,

    [property: JsonPropertyName("category_name")]
    string CategoryName,

    [property: JsonPropertyName("description")]
    string Description,

    [property: JsonPropertyName("kind")]
    string Kind,

    [property: JsonPropertyName("placeholder")]
    string Placeholder,

    [property: JsonPropertyName("visible_in_automatic_property_grid")]
    bool VisibleInAutomaticPropertyGrid,

    [property: JsonPropertyName("can_contain_norvofen_scripting")]
    bool CanContainNorvoFenScripting,

    [property: JsonPropertyName("value")]
    string Value,

    [property: JsonPropertyName("default_value")]
    string DefaultValue,

    [property: JsonPropertyName("effective_value")]
    string EffectiveValue,

    [property: JsonPropertyName("is_customized")]
    bool IsCustomized,

    [property: JsonPropertyName("password_configured")]
    bool PasswordConfigured,

    [property: JsonPropertyName("default_password_configured")]
    bool DefaultPasswordConfigured,

    [property: JsonPropertyName("drop_down_values")]
    IReadOnlyList<ShopOptionValueDropDownInfo> DropDownValues,

    [property: JsonPropertyName("min_int_value")]
    int MinIntValue,

    [property: JsonPropertyName("max_int_value")]
    int MaxIntValue,

    [property: JsonPropertyName("validation_required")]
    bool ValidationRequired,

    [property: JsonPropertyName("validation_required_if_key")]
    string ValidationRequiredIfKey,

    [property: JsonPropertyName("validation_required_if_value")]
    string ValidationRequiredIfValue);
