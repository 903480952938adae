/*
 * Records that report a project upgrade check and the outcome of performing an upgrade, serialized
 * with System.Text.Json. Each property sets an explicit snake_case JsonPropertyName, so renaming a
 * C# property leaves the JSON field name unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Positional record, so the JSON field order follows the constructor parameters, ending with the
/// CheckedUtc timestamp.
/// </summary>
public sealed record ProjectUpgradeCheckInfo(
    [property: JsonPropertyName("need_upgrade")] bool NeedUpgrade,
    [property: JsonPropertyName("allow_upgrade")] bool AllowUpgrade,
    [property: JsonPropertyName("is_major_version_upgrade")] bool IsMajorVersionUpgrade,
    [property: JsonPropertyName("need_legacy_converter")] bool NeedLegacyConverter,
    [property: JsonPropertyName("major_upgrade_from_version")] int MajorUpgradeFromVersion,
    [property: JsonPropertyName("should_ask_confirm")] bool ShouldAskConfirm,
    [property: JsonPropertyName("can_open_with_current_runtime")] bool CanOpenWithCurrentRuntime,
    [property: JsonPropertyName("checked_utc")] DateTime CheckedUtc
);

/// <summary>
/// Holds two ProjectUpgradeCheckInfo values, BeforeCheck and AfterCheck, which serialize with
/// identical field names so clients can compare them field by field.
/// </summary>
public sealed record ProjectUpgradePerformResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project_path")] string ProjectPath,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("before_check")] ProjectUpgradeCheckInfo BeforeCheck,
    [property: JsonPropertyName("after_check")] ProjectUpgradeCheckInfo AfterCheck,
    [property: JsonPropertyName("upgrade")] ProjectUpgradePerformInfo Upgrade,
    [property: JsonPropertyName("warnings")] IReadOnlyList<string> Warnings
);
