using System.Text.Json.Serialization;

using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>Describes the current effective Server Publish settings for a project.</summary>
/// <param name="Metadata">Command metadata for the read.</param>
/// <param name="Project">Inspected project.</param>
/// <param name="Configured">Whether server publish settings are configured.</param>
/// <param name="DidEverShowPublishDialogSuccessfully">Whether the publish dialog was ever shown successfully.</param>
/// <param name="LastServerRequirementsCheck">Last publish-server requirements check, when known.</param>
/// <param name="Server">Configured and effective remote server settings.</param>
public sealed record PublishSettingsResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("configured")] bool Configured,
    [property: JsonPropertyName("did_ever_show_publish_dialog_successfully")] bool DidEverShowPublishDialogSuccessfully,
    [property: JsonPropertyName("last_server_requirements_check")] PublishServerRequirementsCheckInfo? LastServerRequirementsCheck,
    [property: JsonPropertyName("server")] PublishServerInfo Server);

/// <summary>Describes the result of a server Publish settings mutation.</summary>
/// <param name="Metadata">Command metadata for the mutation.</param>
/// <param name="Mutation">Describes the applied mutation.</param>
/// <param name="Project">Inspected project.</param>
/// <param name="Configured">Whether server publish settings are configured.</param>
/// <param name="DidEverShowPublishDialogSuccessfully">Whether the publish dialog was ever shown successfully.</param>
/// <param name="LastServerRequirementsCheck">Last publish-server requirements check, when known.</param>
/// <param name="Server">Configured and effective remote server settings.</param>
public sealed record PublishSettingsMutationResult(
    [property: JsonPropertyName("metadata")] AutomationToolResultMetadata Metadata,
    [property: JsonPropertyName("mutation")] AutomationMutationInfo Mutation,
    [property: JsonPropertyName("project")] ProjectInfo Project,
    [property: JsonPropertyName("configured")] bool Configured,
    [property: JsonPropertyName("did_ever_show_publish_dialog_successfully")] bool DidEverShowPublishDialogSuccessfully,
    [property: JsonPropertyName("last_server_requirements_check")] PublishServerRequirementsCheckInfo? LastServerRequirementsCheck,
    [property: JsonPropertyName("server")] PublishServerInfo Server);
