/*
 * Collects what the configuration dialog reports back to its caller: whether the project must be
 * rebuilt or marked as modified, each with its reasons, and optionally which advanced settings
 * area to open next. The Mark methods set a flag and append one reason line, so several edits can
 * each add their own reason to the same result. OpenAdvancedSettingsIfRequested turns the stored
 * mode into a layout editor call through OpenAdvancedSettings.
 */
using System;

namespace NorvoFen.Main.Websites.UI.Configuration;

public sealed class ConfigureWebProjectComponentResult
{
    public bool NeedsRebuild { get; set; }
    public string NeedsRebuildReason { get; set; }

    public bool NeedsSetProjectBuildStateModified { get; set; }
    public string NeedsSetProjectBuildStateModifiedReason { get; set; }

    /// <summary>
    /// Null means that no advanced settings area is opened after the dialog closes.
    /// </summary>
    public ConfigureWebProjectInlineEditingMode? OpenAdvancedSettingsForMode { get; set; }
}

public static class ConfigureWebProjectComponentResultExtensions
{
    public static void OpenAdvancedSettingsIfRequested(this ConfigureWebProjectComponentResult result)
    {
        // A null result gives a null mode, so in that case nothing is opened.
        var mode = result?.OpenAdvancedSettingsForMode;
        if (mode.HasValue)
        {
            mode.Value.OpenAdvancedSettings();
        }
    }

    public static void MarkAsNeedsRebuild(this ConfigureWebProjectComponentResult result, string reason)
    {
        // A null result is ignored, which lets callers mark a result without first checking that
        // one was supplied.
        if (result == null)
        {
            return;
        }

        result.NeedsRebuild = true;
        result.NeedsRebuildReason = checkAppend(result.NeedsRebuildReason, reason);
    }

    public static void MarkAsNeedsSetProjectBuildStateModified(this ConfigureWebProjectComponentResult result, string reason)
    {
        if (result == null)
        {
            return;
        }

        result.NeedsSetProjectBuildStateModified = true;
        result.NeedsSetProjectBuildStateModifiedReason = checkAppend(result.NeedsSetProjectBuildStateModifiedReason, reason);
    }

    /// <summary>
    /// Joins reasons one per line. With no existing text, reason "A" gives "A"; appending "B" then
    /// gives "A" + NewLine + "B". An empty existing string is treated the same as null.
    /// </summary>
    private static string checkAppend(string existing, string reason)
    {
        if (string.IsNullOrEmpty(existing))
        {
            return reason;
        }

        return existing + Environment.NewLine + reason;
    }
}

public static class ConfigureWebProjectInlineEditingModeExtensions
{
    public static void OpenAdvancedSettings(this ConfigureWebProjectInlineEditingMode mode)
    {
        switch (mode)
        {
            case ConfigureWebProjectInlineEditingMode.Logo:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditLogoSettings();
                break;

            case ConfigureWebProjectInlineEditingMode.WebsiteName:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditTitleSettings();
                break;

            case ConfigureWebProjectInlineEditingMode.SearchField:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditSearchSettings();
                break;

            case ConfigureWebProjectInlineEditingMode.Breadcrumb:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditBreadCrumbSettings();
                break;

            case ConfigureWebProjectInlineEditingMode.ExtraMenu:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditExtraMenuSettings();
                break;

            case ConfigureWebProjectInlineEditingMode.Footer:
                NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingQuickHelper.EditFreewareSettings();
                break;

            // Any mode outside the six handled cases throws instead of silently opening nothing.
            default:
                throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }
    }
}
