namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Structured result for the shop-settings read tool.
/// </summary>
/// <param name="Metadata">Tool result metadata.</param>
/// <param name="Project">Loaded project information.</param>
/// <param name="Shop">Shop settings state.</param>
public sealed record ShopSettingsResult(
	[property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
	[property: System.Text.Json.Serialization.JsonPropertyName("shop")] ShopStateInfo Shop);

/// <summary>
/// Structured result for an automation mutation that changes shop settings.
/// </summary>
/// <param name="Metadata">Tool result metadata.</param>
/// <param name="Mutation">Mutation-result metadata.</param>
/// <param name="Project">Loaded project information.</param>
/// <param name="Shop">Updated shop settings state.</param>
public sealed record ShopSettingsMutationResult(
	[property: System.Text.Json.Serialization.JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
	[property: System.Text.Json.Serialization.JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
	[property: System.Text.Json.Serialization.JsonPropertyName("project")] ProjectInfo Project,
	[property: System.Text.Json.Serialization.JsonPropertyName("shop")] ShopStateInfo Shop);
