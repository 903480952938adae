/*
 * Defines the JSON shape of a publish preflight check result: one top-level record that holds
 * project data, a readiness verdict with its issue list, server facts and an optional shop
 * validation summary. Every property is read-only after construction and carries an explicit
 * snake_case JSON name, so renaming a C# property leaves the wire format unchanged. Each record
 * pairs a constructor and a Deconstruct method that take the same parameters in the same order.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed record PublishPreflightCheckResult
{
    /// <summary>
    /// The parameter names match the property names, which lets System.Text.Json bind JSON values
    /// through this sole public constructor when it deserializes. Renaming a parameter alone would
    /// stop that property from being filled.
    /// </summary>
    public PublishPreflightCheckResult(
        AutomationToolResultMetadata Metadata,
        ProjectInfo Project,
        PublishPreflightReadinessInfo Readiness,
        bool PublishConfigured,
        PublishServerInfo Server,
        PublishServerRequirementsCheckInfo LastServerRequirementsCheck,
        PublishPreflightShopValidationInfo ShopValidation)
    {
        this.Metadata = Metadata;
        this.Project = Project;
        this.Readiness = Readiness;
        this.PublishConfigured = PublishConfigured;
        this.Server = Server;
        this.LastServerRequirementsCheck = LastServerRequirementsCheck;
        this.ShopValidation = ShopValidation;
    }

    /// <summary>
    /// The JsonPropertyName attributes fix the external key spelling. Clients read "metadata",
    /// "publish_configured" and so on regardless of the C# casing.
    /// </summary>
    [JsonPropertyName("metadata")]
    public AutomationToolResultMetadata Metadata { get; init; }

    [JsonPropertyName("project")]
    public ProjectInfo Project { get; init; }

    [JsonPropertyName("readiness")]
    public PublishPreflightReadinessInfo Readiness { get; init; }

    /// <summary>
    /// This is a plain flag, reported separately from Server. Nothing here makes Server depend on
    /// it, so callers should not assume that a false value leaves Server empty.
    /// </summary>
    [JsonPropertyName("publish_configured")]
    public bool PublishConfigured { get; init; }

    [JsonPropertyName("server")]
    public PublishServerInfo Server { get; init; }

    /// <summary>
    /// This holds the result of an earlier server requirements check, as opposed to a check run for
    /// this request.
    /// </summary>
    [JsonPropertyName("last_server_requirements_check")]
    public PublishServerRequirementsCheckInfo LastServerRequirementsCheck { get; init; }

    [JsonPropertyName("shop_validation")]
    public PublishPreflightShopValidationInfo ShopValidation { get; init; }

    /// <summary>
    /// Positional deconstruction relies on this parameter order matching the constructor. Adding a
    /// property means updating both, or tuple-style callers will bind values to the wrong
    /// variables.
    /// </summary>
    public void Deconstruct(
        out AutomationToolResultMetadata Metadata,
        out ProjectInfo Project,
        out PublishPreflightReadinessInfo Readiness,
        out bool PublishConfigured,
        out PublishServerInfo Server,
        out PublishServerRequirementsCheckInfo LastServerRequirementsCheck,
        out PublishPreflightShopValidationInfo ShopValidation)
    {
        Metadata = this.Metadata;
        Project = this.Project;
        Readiness = this.Readiness;
        PublishConfigured = this.PublishConfigured;
        Server = this.Server;
        LastServerRequirementsCheck = this.LastServerRequirementsCheck;
        ShopValidation = this.ShopValidation;
    }
}

/// <summary>
/// Summarises whether the project can proceed. CanBuild and CanPublishAfterBuild are separate
/// verdicts, so a project may build yet still be unfit to publish.
/// </summary>
public sealed record PublishPreflightReadinessInfo
{
    public PublishPreflightReadinessInfo(
        bool Success,
        bool CanBuild,
        bool CanPublishAfterBuild,
        int BlockingIssueCount,
        int WarningCount,
        IReadOnlyList<PublishPreflightIssueInfo> Issues,
        IReadOnlyList<string> RecommendedNextSteps)
    {
        this.Success = Success;
        this.CanBuild = CanBuild;
        this.CanPublishAfterBuild = CanPublishAfterBuild;
        // The counts are stored values and are not derived from Issues. For example, a builder
        // that passes two blocking issues and one warning must also pass 2 and 1 here, because
        // this type does no recounting.
        this.BlockingIssueCount = BlockingIssueCount;
        this.WarningCount = WarningCount;
        this.Issues = Issues;
        this.RecommendedNextSteps = RecommendedNextSteps;
    }

    [JsonPropertyName("success")]
    public bool Success { get; init; }

    [JsonPropertyName("can_build")]
    public bool CanBuild { get; init; }

    [JsonPropertyName("can_publish_after_build")]
    public bool CanPublishAfterBuild { get; init; }

    [JsonPropertyName("blocking_issue_count")]
    public int BlockingIssueCount { get; init; }

    [JsonPropertyName("warning_count")]
    public int WarningCount { get; init; }

    /// <summary>
    /// Record equality compares these list properties by reference. Two results with identical
    /// issue contents in different list instances are therefore not equal.
    /// </summary>
    [JsonPropertyName("issues")]
    public IReadOnlyList<PublishPreflightIssueInfo> Issues { get; init; }

    [JsonPropertyName("recommended_next_steps")]
    public IReadOnlyList<string> RecommendedNextSteps { get; init; }

    public void Deconstruct(
        out bool Success,
        out bool CanBuild,
        out bool CanPublishAfterBuild,
        out int BlockingIssueCount,
        out int WarningCount,
        out IReadOnlyList<PublishPreflightIssueInfo> Issues,
        out IReadOnlyList<string> RecommendedNextSteps)
    {
        Success = this.Success;
        CanBuild = this.CanBuild;
        CanPublishAfterBuild = this.CanPublishAfterBuild;
        BlockingIssueCount = this.BlockingIssueCount;
        WarningCount = this.WarningCount;
        Issues = this.Issues;
        RecommendedNextSteps = this.RecommendedNextSteps;
    }
}

/// <summary>
/// Describes one preflight finding together with the tools that relate to it and can resolve it.
/// </summary>
public sealed record PublishPreflightIssueInfo
{
    public PublishPreflightIssueInfo(
        string Code,
        string Severity,
        string Title,
        string Description,
        string RelatedTool,
        string FixTool)
    {
        this.Code = Code;
        this.Severity = Severity;
        this.Title = Title;
        this.Description = Description;
        this.RelatedTool = RelatedTool;
        this.FixTool = FixTool;
    }

    [JsonPropertyName("code")]
    public string Code { get; init; }

    /// <summary>
    /// Severity is free text rather than an enum, so the JSON carries exactly the string supplied.
    /// Classification into blocking issues or warnings happens wherever BlockingIssueCount and
    /// WarningCount are filled in.
    /// </summary>
    [JsonPropertyName("severity")]
    public string Severity { get; init; }

    [JsonPropertyName("title")]
    public string Title { get; init; }

    [JsonPropertyName("description")]
    public string Description { get; init; }

    /// <summary>
    /// RelatedTool and FixTool are names passed through as given and are not checked here. Either
    /// may be null, since the record applies no guard.
    /// </summary>
    [JsonPropertyName("related_tool")]
    public string RelatedTool { get; init; }

    [JsonPropertyName("fix_tool")]
    public string FixTool { get; init; }

    public void Deconstruct(
        out string Code,
        out string Severity,
        out string Title,
        out string Description,
        out string RelatedTool,
        out string FixTool)
    {
        Code = this.Code;
        Severity = this.Severity;
        Title = this.Title;
        Description = this.Description;
        RelatedTool = this.RelatedTool;
        FixTool = this.FixTool;
    }
}

/// <summary>
/// Reports shop validation as part of preflight. Requested tells whether it was asked for at all,
/// and QuickMode tells which depth was used.
/// </summary>
public sealed record PublishPreflightShopValidationInfo
{
    public PublishPreflightShopValidationInfo(
        bool Requested,
        bool QuickMode,
        bool Success,
        int IssueCount,
        int ErrorCount,
        int WarningCount,
        IReadOnlyList<ShopValidationIssueInfo> Issues)
    {
        this.Requested = Requested;
        this.QuickMode = QuickMode;
        this.Success = Success;
        this.IssueCount = IssueCount;
        this.ErrorCount = ErrorCount;
        this.WarningCount = WarningCount;
        this.Issues = Issues;
    }

    [JsonPropertyName("requested")]
    public bool Requested { get; init; }

    [JsonPropertyName("quick_mode")]
    public bool QuickMode { get; init; }

    [JsonPropertyName("success")]
    public bool Success { get; init; }

    /// <summary>
    /// IssueCount, ErrorCount and WarningCount are independent stored integers. This type does not
    /// guarantee that IssueCount equals the other two combined, or that any count equals
    /// Issues.Count.
    /// </summary>
    [JsonPropertyName("issue_count")]
    public int IssueCount { get; init; }

    [JsonPropertyName("error_count")]
    public int ErrorCount { get; init; }

    [JsonPropertyName("warning_count")]
    public int WarningCount { get; init; }

    [JsonPropertyName("issues")]
    public IReadOnlyList<ShopValidationIssueInfo> Issues { get; init; }

    /// <summary>
    /// The out parameters follow the constructor order, so a caller can deconstruct the first three
    /// booleans positionally in Requested, QuickMode, Success order.
    /// </summary>
    public void Deconstruct(
        out bool Requested,
        out bool QuickMode,
        out bool Success,
        out int IssueCount,
        out int ErrorCount,
        out int WarningCount,
        out IReadOnlyList<ShopValidationIssueInfo> Issues)
    {
        Requested = this.Requested;
        QuickMode = this.QuickMode;
        Success = this.Success;
        IssueCount = this.IssueCount;
        ErrorCount = this.ErrorCount;
        WarningCount = this.WarningCount;
        Issues = this.Issues;
    }
}
