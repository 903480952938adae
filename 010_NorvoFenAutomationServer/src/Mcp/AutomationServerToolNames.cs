namespace NorvoFen.AutomationServer.Mcp;

/// <summary>
/// Names of the MCP tools (as their [McpServerTool] attributes give them) that result metadata and
/// guidance point at.
/// </summary>
internal static class AutomationServerToolNames
{
    public const string BuildWebsite = "zp_build_website";
    public const string PagesList = "zp_pages_list";
    public const string ProjectCreateFromTemplate = "zp_project_create_from_template";
    public const string ProjectInfo = "zp_project_info";
    public const string ProjectRobotsTxtGet = "zp_project_robots_txt_get";
    public const string ProjectRobotsTxtUpdate = "zp_project_robots_txt_update";
    public const string ProjectSettingsGet = "zp_project_settings_get";
    public const string ProjectSettingsUpdate = "zp_project_settings_update";
    public const string ProjectTemplatesList = "zp_project_templates_list";
    public const string ProjectUrlRewritingGet = "zp_project_url_rewriting_get";
    public const string ProjectUrlRewritingUpdate = "zp_project_url_rewriting_update";
    public const string UsageGuide = "zp_usage_guide";
}
