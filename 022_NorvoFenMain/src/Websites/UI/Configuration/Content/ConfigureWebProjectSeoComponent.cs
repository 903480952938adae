/*
 * Edits a web project's search-engine settings inside a configuration dialog: an analytics
 * tracking code, whether a Google sitemap and a robots.txt file are generated, and extra
 * robots.txt lines. On the first parameter set with a non-null Model, checkFillModel copies the
 * project's settings into Model and records the starting sitemap and robots.txt values. The render
 * tree then binds its inputs directly to Model. StoreModel writes Model back into the project,
 * requests deletion of the sitemap or robots.txt when generation was switched off, and reports
 * rebuild or build-state changes through ModalResults.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;

namespace NorvoFen.Main.Websites.UI.Configuration.Content
{
    public sealed class ConfigureWebProjectSeoComponent : RalvenorComponentBase
    {
        [Parameter]
        public ConfigureWebProjectComponentModel Model { get; set; }

        [Parameter]
        public ConfigureWebProjectComponentResult ModalResults { get; set; }

        [Inject]
        private MainFormContext Context { get; set; }

        /// <summary>
        /// License check result, set by updateUi and used to disable the robots.txt switch.
        /// </summary>
        bool canRobotsTxt;

        private bool _modelFilled;
        /// <summary>
        /// Snapshots taken in checkFillModel; StoreModel compares Model against them to decide
        /// deletions and build-state notices.
        /// </summary>
        private bool _initialSitemap;
        private bool _initialRobotsTxt;
        private string _initialRobotsTxtContent;

        private void updateUi()
        {
            // Re-read on initialization and again on the first fill, so the switch reflects the
            // license at those points only.
            canRobotsTxt = LicenseManager.Instance.HasFeature(FeatureTypes.RobotsTxt);
        }

        protected override async Task OnInitializedAsync()
        {
            updateUi();
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            checkFillModel();
        }

        private void checkFillModel()
        {
            // A null Model does not consume the flag, so filling is retried on a later parameter
            // set once Model arrives.
            if (_modelFilled || Model == null)
            {
                return;
            }
            _modelFilled = true;

            var project = MainHost.Instance.Project;
            var attributeManager = project.AttributeManager;

            updateUi();

            if (Model != null)
            {
                // Only the Generate option becomes true; any other option shows as off and is
                // saved back as DoNotGenerate.
                Model.GenerateGoogleSitemap = (project.SettingsGeneral.SitemapGenerationOption == ProjectSitemapGenerationOption.Generate);
                _initialSitemap = Model.GenerateGoogleSitemap;

                Model.GenerateRobotsTxt = project.SettingsGeneral.WantGenerateRobotsTxt;
                // Loaded before the snapshot, so _initialRobotsTxtContent holds exactly what the
                // controller returned.
                Model.RobotsTxtCode = new RobotsTxtController(project).AdditionalLines;
                _initialRobotsTxt = Model.GenerateRobotsTxt;
                _initialRobotsTxtContent = Model.RobotsTxtCode;

                // The global attribute is read with an empty-string default.
                Model.AnalyticsTrackingCode = attributeManager.GetGlobalAttribute("google_analytics", "");
            }

        }

        public void StoreModel()
        {
            var project = MainHost.Instance.Project;
            var attributeManager = project.AttributeManager;

            if (Model != null)
            {
                // The project is marked as needing a rebuild only when the attribute manager
                // reports that the trimmed tracking code actually changed.
                if (attributeManager.SetGlobalAttributeIfModified("google_analytics", Model.AnalyticsTrackingCode?.Trim()))
                {
                    ModalResults.MarkAsNeedsRebuild("Google-Analytics-Tracking-Code geändert.");
                }

                // Sitemap option, robots flag and additional lines are written every time, whether
                // or not they changed.
                project.SettingsGeneral.SitemapGenerationOption = Model.GenerateGoogleSitemap ? ProjectSitemapGenerationOption.Generate : ProjectSitemapGenerationOption.DoNotGenerate;
                project.SettingsGeneral.WantGenerateRobotsTxt = Model.GenerateRobotsTxt;
                new RobotsTxtController(project).AdditionalLines = Model.RobotsTxtCode?.Trim();

                // Deletion is requested only on an on-to-off transition: initial true and now
                // false sets WantDeleteRobotsTxt, while false to false leaves it alone. The
                // sitemap check below follows the same rule.
                if (_initialRobotsTxt && !Model.GenerateRobotsTxt)
                {
                    new RobotsTxtController(project).WantDeleteRobotsTxt = true;
                }
                if (_initialSitemap && !Model.GenerateGoogleSitemap)
                {
                    new SitemapController(project).WantDeleteSitemap = true;
                }

                // Toggling the robots switch in either direction marks the build state modified.
                if (_initialRobotsTxt != Model.GenerateRobotsTxt)
                {
                    ModalResults.MarkAsNeedsSetProjectBuildStateModified("Sichtbarkeit von Robots.txt wurde geändert.");
                }
                // This compares the untrimmed text while the trimmed text is stored, so baseline
                // "Disallow: /a" edited to "Disallow: /a " counts as changed. Both checks can
                // fire, adding two messages.
                if (_initialRobotsTxtContent != Model.RobotsTxtCode)
                {
                    ModalResults.MarkAsNeedsSetProjectBuildStateModified("Inhalt von Robots.txt wurde geändert.");
                }
            }
        }

        public void CheckIsValid(ValidationMessageStore validationMessages)
        {

        }

        public void SaveChanges()
        {
        }

        /// <summary>
        /// Each of the three info methods queues an online command on the idle queue, labelled with
        /// a description, instead of running it inside the click handler.
        /// </summary>
        private void ShowFurtherAnalyticsTrackingCodeInformation()
        {
            MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'InfoAnalytics'.", () =>
            {
                MainHost.Instance.ExecuteOnlineCommand("InfoAnalytics", null);
            });
        }

        private void ShowFurtherGenerateGoogleSitemapInformation()
        {
            MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'InfoSitemap'.", () =>
            {
                MainHost.Instance.ExecuteOnlineCommand("", null);
            });
        }

        private void ShowFurtherGenerateRobotsTxtInformation()
        {
            MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'InfoRobotsTxt'.", () =>
            {
                MainHost.Instance.ExecuteOnlineCommand("InfoRobotsTxt", null);
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Every input reads and writes Model directly, so nothing renders until it is set.
            if (Model == null)
            {
                return;
            }

            // Analytics tracking code.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pb-3");
            builder.AddMarkupContent(2, "<label>Analytics-Tracking-Code</label>\r\n\t\t");
            builder.OpenElement(3, "i");
            builder.AddAttribute(4, "class", "ps-2 text-info bi bi-info-circle");
            builder.AddAttribute(5, "title", "Weitere Informationen");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowFurtherAnalyticsTrackingCodeInformation()));
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n\t\t");
            builder.OpenComponent<DxMemo>(8);
            builder.AddComponentParameter(9, "NullText", "");
            builder.AddComponentParameter(10, "Rows", 10);
            builder.AddComponentParameter(11, "CssClass", "w-100");
            builder.AddComponentParameter(12, "Text", Model.AnalyticsTrackingCode);
            // Edits go straight into Model, and trimming happens only in StoreModel.
            builder.AddComponentParameter(13, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => Model.AnalyticsTrackingCode = value));
            builder.AddComponentParameter(14, "TextExpression", (Expression<Func<string>>)(() => Model.AnalyticsTrackingCode));
            builder.CloseComponent();
            builder.CloseElement();

            // Sitemap switch.
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pb-2");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "form-check form-switch");
            builder.OpenElement(19, "label");
            builder.AddAttribute(20, "class", "form-check-label");
            builder.AddAttribute(21, "for", "GenerateGoogleSitemap");
            // InputCheckbox takes Value, ValueChanged and ValueExpression together; the expression
            // identifies the bound field for its input base class.
            builder.OpenComponent<InputCheckbox>(22);
            builder.AddComponentParameter(23, "class", "form-check-input");
            builder.AddComponentParameter(24, "type", "checkbox");
            builder.AddComponentParameter(25, "role", "switch");
            builder.AddComponentParameter(26, "id", "GenerateGoogleSitemap");
            builder.AddComponentParameter(27, "Value", Model.GenerateGoogleSitemap);
            builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.GenerateGoogleSitemap = value));
            builder.AddComponentParameter(29, "ValueExpression", (Expression<Func<bool>>)(() => Model.GenerateGoogleSitemap));
            builder.CloseComponent();
            builder.AddMarkupContent(30, "\r\n\t\t\t\tGoogle-Sitemap erstellen\r\n\t\t\t");
            builder.CloseElement();
            builder.AddMarkupContent(31, "\r\n            ");
            builder.OpenElement(32, "i");
            builder.AddAttribute(33, "class", "ps-2 text-info bi bi-info-circle");
            builder.AddAttribute(34, "title", "Weitere Informationen");
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowFurtherGenerateGoogleSitemapInformation()));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Robots.txt switch.
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "pb-2");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "form-check form-switch");
            builder.OpenElement(40, "label");
            builder.AddAttribute(41, "class", "form-check-label");
            builder.AddAttribute(42, "for", "GenerateRobotsTxt");
            builder.OpenComponent<InputCheckbox>(43);
            builder.AddComponentParameter(44, "class", "form-check-input");
            // Without the RobotsTxt feature the switch is disabled, but the value loaded from the
            // project still shows and is saved back unchanged.
            builder.AddComponentParameter(45, "disabled", !canRobotsTxt);
            builder.AddComponentParameter(46, "type", "checkbox");
            builder.AddComponentParameter(47, "role", "switch");
            builder.AddComponentParameter(48, "id", "GenerateRobotsTxt");
            builder.AddComponentParameter(49, "Value", Model.GenerateRobotsTxt);
            builder.AddComponentParameter(50, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.GenerateRobotsTxt = value));
            builder.AddComponentParameter(51, "ValueExpression", (Expression<Func<bool>>)(() => Model.GenerateRobotsTxt));
            builder.CloseComponent();
            builder.AddMarkupContent(52, "\r\n\t\t\t\trobots.txt-Datei erstellen\r\n\t\t\t");
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n            ");
            builder.OpenElement(54, "i");
            builder.AddAttribute(55, "class", "ps-2 text-info bi bi-info-circle");
            builder.AddAttribute(56, "title", "Weitere Informationen");
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowFurtherGenerateRobotsTxtInformation()));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Robots.txt content.
            builder.AddMarkupContent(58, "\r\n    ");
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "pb-2");
            builder.OpenComponent<DxMemo>(61);
            builder.AddComponentParameter(62, "NullText", "Inhalt der robots.txt-Datei");
            // The content memo is editable only while the robots switch is on. Toggling the switch
            // re-renders this component, so the memo enables or disables at once, and its text is
            // still saved while disabled.
            builder.AddComponentParameter(63, "Enabled", Model.GenerateRobotsTxt);
            builder.AddComponentParameter(64, "Rows", 3);
            builder.AddComponentParameter(65, "CssClass", "w-100");
            builder.AddComponentParameter(66, "Text", Model.RobotsTxtCode);
            builder.AddComponentParameter(67, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => Model.RobotsTxtCode = value));
            builder.AddComponentParameter(68, "TextExpression", (Expression<Func<string>>)(() => Model.RobotsTxtCode));
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
