using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured JSON result for external option-value row mutation.
/// </summary>
public sealed record ShopOptionValueMutationResult(
    [property: JsonPropertyName("metadata")]
    AutomationToolResultMetadata Metadata,

    [property: JsonPropertyName("mutation")]
    AutomationMutationInfo Mutation,

    [property: JsonPropertyName("project")]
    ProjectInfo Project,

    [property: JsonPropertyName("shop")]
    ShopStateInfo Shop,

    [property: JsonPropertyName("option_value")]
    ShopOptionValueSettingInfo OptionValue);
