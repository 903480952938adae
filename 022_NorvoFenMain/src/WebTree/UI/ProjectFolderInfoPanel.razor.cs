/*
 * Shows a panel of statistics for the web project of the page selected in the tree: last edit,
 * last publish, and total, active and inactive page counts. Each time parameters are set, loadData
 * reads the shared tree selection from the injected MainFormContext, builds WebProjectStatistics,
 * and stores preformatted strings in fields. BuildRenderTree then shows a loading component until
 * the first load finishes, a fixed failure message when no project was found, or one label/value
 * row per statistic.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.WebTree.UI
{
    public class ProjectFolderInfoPanel: MainComponentRootPanelsBase
    {
        /// <summary>
        /// Stays true after the first load, so later parameter updates do not bring back the
        /// loading indicator.
        /// </summary>
        private bool _isLoaded = false;
        private bool _isSuccess;

        /// <summary>
        /// Set to null! here and filled by loadData before _isSuccess becomes true. Rendering reads
        /// them only in that case.
        /// </summary>
        private string _webProjectLastModifiedDate = null!;
        private string _webProjectLastPublishedDate = null!;
        private string _webProjectTotalPagesCount = null!;
        private string _webProjectActivePagesCount = null!;
        private string _webProjectInactivePagesCount = null!;

        [Inject]
        private MainFormContext Context
        {
            get;
            set;
        } = null!;

        /// <summary>
        /// Parameters are applied first, then statistics are recomputed on every parameter update,
        /// not only on first render.
        /// </summary>
        public override async Task SetParametersAsync(ParameterView parameters)
        {
            await base.SetParametersAsync(parameters);

            await loadData();
        }

        private async Task loadData()
        {
            // With no selection, or a page without a project, _isSuccess stays false and the panel
            // shows the "could not be loaded" text instead of empty rows (or a previous project's).
            _isSuccess = false;
            var ssi = Context.PagesAndPreview.TreeSelectionInformation;

            if (ssi != null)
            {
                var page = ssi.Page;

                if (page?.WebProject != null)
                {
                    // Reaches the same project as page.WebProject through the context again, which
                    // the null check above has just confirmed.
                    WebProjectStatistics wps = new WebProjectStatistics(Context.PagesAndPreview.TreeSelectionInformation!.Page!.WebProject!, false);
                    // "N0" gives culture-specific digit grouping with no decimals, e.g. 1234 shows
                    // as "1,234" under en-US.
                    this._webProjectTotalPagesCount = wps.TotalPagesCount.ToString("N0");
                    this._webProjectActivePagesCount = wps.ActivePagesCount.ToString("N0");
                    this._webProjectInactivePagesCount = wps.InactivePagesCount.ToString("N0");
                    // A valid date shows as relative text followed by the full date and time in
                    // parentheses. Otherwise it shows the "never published" resource text.
                    this._webProjectLastPublishedDate =
                        DateTimeHelper.IsDateValid(wps.LastPublishedDate)
                        ? (FormattingHelperLanguageAware.FormatAgo(wps.LastPublishedDate, true)
                           + " (" + ProducerStringHelper.FormatDateAndTime(wps.LastPublishedDate) + ")")
                        : Resources.Str_UIMain_NeverPublished;

                    this._webProjectLastModifiedDate =
                        DateTimeHelper.IsDateValid(wps.LastModifiedDate)
                        ? (FormattingHelperLanguageAware.FormatAgo(wps.LastModifiedDate, true)
                           + " (" + ProducerStringHelper.FormatDateAndTime(wps.LastModifiedDate) + ")")
                        : Resources.Str_UIMain_NeverModified;

                    _isSuccess = true;
                }
            }

            // Set even on failure, so the panel leaves the loading state and shows the failure
            // text.
            _isLoaded = true;
            // InvokeAsync runs the re-render on the component's dispatcher, since this runs after
            // an await.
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
                builder.AddMarkupContent(1,
                    "<div id=\"zp-project-infos\"><h1>Informationen zur Website</h1>" +
                    "<p>Die Informationen zur Website konnten nicht geladen werden.</p></div>");
                return;
            }

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "id", "zp-project-infos");
            builder.AddMarkupContent(4, "<h1>Informationen zur Website</h1>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column gap-2");

            // Each region gives renderInfoRow its own sequence-number scope, so its fixed numbers
            // 0–7 can repeat across the five rows without clashing.
            builder.OpenRegion(7);
            renderInfoRow(builder, "Letzte Bearbeitung:", _webProjectLastModifiedDate);
            builder.CloseRegion();

            builder.OpenRegion(8);
            renderInfoRow(builder, "Letzte Veröffentlichung:", _webProjectLastPublishedDate);
            builder.CloseRegion();

            builder.OpenRegion(9);
            renderInfoRow(builder, "Gesamtanzahl Seiten:", _webProjectTotalPagesCount);
            builder.CloseRegion();

            builder.OpenRegion(10);
            renderInfoRow(builder, "Anzahl aktiver Seiten:", _webProjectActivePagesCount);
            builder.CloseRegion();

            builder.OpenRegion(11);
            renderInfoRow(builder, "Anzahl inaktiver Seiten:", _webProjectInactivePagesCount);
            builder.CloseRegion();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds one flex row: a label cell that does not shrink and a bold value cell. Neither
        /// wraps, but the row itself may wrap.
        /// </summary>
        private static void renderInfoRow(RenderTreeBuilder builder, string label, string value)
        {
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
        }
    }
}
