/*
 * Shows a panel of statistics for the web project that owns the page selected in the tree. Every
 * time parameters arrive, loadData rebuilds a WebProjectStatistics, turns its counts and dates
 * into display strings, and sets two flags that BuildRenderTree reads. The flags give three
 * states: a Loading placeholder before the first load, a fixed failure message when no page or web
 * project is selected, and five label/value rows otherwise.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Preview;

public class ProjectFolderInfoPanel : MainComponentRootPanelsBase
{
    [Inject]
    private MainFormContext Context { get; set; }
    /// <summary>
    /// Set once the first load has finished and never reset, so later loads keep showing the old
    /// rows rather than the Loading placeholder.
    /// </summary>
    private bool _isLoaded;
    private bool _isSuccess;

    private string _webProjectLastModifiedDate;
    private string _webProjectLastPublishedDate;
    private string _webProjectTotalPagesCount;
    private string _webProjectActivePagesCount;
    private string _webProjectInactivePagesCount;

    /// <summary>
    /// Loads again after every parameter update, so the panel follows the current tree selection.
    /// </summary>
    public override async Task SetParametersAsync(ParameterView parameters)
    {
        await base.SetParametersAsync(parameters);

        await loadData();
    }

    private async Task loadData()
    {
        // Cleared first so that a selection that no longer has a web project shows the failure
        // text instead of the previous project's values.
        _isSuccess = false;

        if (Context.PagesAndPreview.TreeSelectionInformation != null)
        {
            if (Context.PagesAndPreview.TreeSelectionInformation.Page != null &&
                Context.PagesAndPreview.TreeSelectionInformation.Page.WebProject != null)
            {

				var wps = new WebProjectStatistics(Context.PagesAndPreview.TreeSelectionInformation.Page.WebProject, false);

                // "N0" gives whole numbers with the current culture's group separator, for example
                // 1234 becomes "1.234" under German formatting.
                _webProjectTotalPagesCount = wps.TotalPagesCount.ToString("N0");
                _webProjectActivePagesCount = wps.ActivePagesCount.ToString("N0");
                _webProjectInactivePagesCount = wps.InactivePagesCount.ToString("N0");

                // A valid date becomes the FormatAgo text followed by the full date and time in
                // parentheses; otherwise the resource text for "never" is used.
                _webProjectLastPublishedDate = RuntimeBase.Sys.DateTimeHelper.IsDateValid(wps.LastPublishedDate) ? RuntimeBase.Sys.FormattingHelperLanguageAware.FormatAgo(wps.LastPublishedDate, true) + " (" + RuntimeBase.Sys.ProducerStringHelper.FormatDateAndTime(wps.LastPublishedDate) + ")" : Main.Properties.Resources.Str_UIMain_NeverPublished;
                _webProjectLastModifiedDate = RuntimeBase.Sys.DateTimeHelper.IsDateValid(wps.LastModifiedDate) ? RuntimeBase.Sys.FormattingHelperLanguageAware.FormatAgo(wps.LastModifiedDate, true) + " (" + RuntimeBase.Sys.ProducerStringHelper.FormatDateAndTime(wps.LastModifiedDate) + ")" : Main.Properties.Resources.Str_UIMain_NeverModified;

		        _isSuccess = true;
            }
        }
        
		// Also reached on failure, so the Loading placeholder is always replaced.
		_isLoaded = true;
		await InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!_isLoaded)
        {
            builder.OpenComponent<Loading>(0);
            builder.CloseComponent();
            return;
        }

        if (!_isSuccess)
        {
            builder.AddMarkupContent(1, "<div id=\"zp-project-infos\"><h1>Informationen zur Website</h1><p>Die Informationen zur Website konnten nicht geladen werden.</p></div>");
            return;
        }

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "id", "zp-project-infos");
        builder.AddMarkupContent(4, "<h1>Informationen zur Website</h1>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "d-flex flex-column gap-2");

        renderInfoRow(builder, 7, "Letzte Bearbeitung:", _webProjectLastModifiedDate);
        renderInfoRow(builder, 8, "Letzte Veröffentlichung:", _webProjectLastPublishedDate);
        renderInfoRow(builder, 9, "Gesamtanzahl Seiten:", _webProjectTotalPagesCount);
        renderInfoRow(builder, 10, "Anzahl aktiver Seiten:", _webProjectActivePagesCount);
        renderInfoRow(builder, 11, "Anzahl inaktiver Seiten:", _webProjectInactivePagesCount);

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// OpenRegion gives each call its own sequence-number scope, so the inner numbers 0 to 7 can
    /// repeat across the five calls without clashing in Blazor's diff.
    /// </summary>
    private static void renderInfoRow(RenderTreeBuilder builder, int sequence, string label, string value)
    {
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex-shrink-0 text-nowrap zp-min-width");
        builder.AddContent(4, label);
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "fw-bold text-nowrap");
        builder.AddContent(7, value);
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseRegion();
    }
}
