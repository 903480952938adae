/*
 * Edits the current web project's SEO settings: the Google sitemap option, robots.txt generation
 * with its extra lines, and the global analytics tracking code. InitiallyFillLists turns the
 * robots.txt controls off when the license lacks that feature, and FillItemToControls then loads
 * robots.txt values only while the check box is still enabled, so the license check must run
 * first. FillControlsToItem writes the controls back to the project and compares them with the
 * states captured at load. Initialize must run before the user edits anything, because the change
 * handlers notify the owner form.
 */
using System;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    public partial class ConfigureWebProjectSeoContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set by Initialize; the change handlers use it to mark the project build state as
        /// modified.
        /// </summary>
        private ConfigureWebProjectForm _owner;
        /// <summary>
        /// Robots.txt setting as loaded; it stays false when the check box was disabled during
        /// loading.
        /// </summary>
        private bool _initialRobotsTxt;
        private bool _initialSitemap;

        public ConfigureWebProjectSeoContentControl()
        {
            InitializeComponent();
        }

        public void Initialize(ConfigureWebProjectForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                robotsTxtContentMemoEdit.Enabled = wantRobotsTxtCheckEdit.Checked;
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            if (!LicensingV16.LicenseManager.Instance.HasFeature(LicensingV16.FeatureTypes.FtRobotsTxtGeneration))
            {
                robotsTxtContentMemoEdit.Enabled = false;
                wantRobotsTxtCheckEdit.Enabled = false;
                wantRobotsTxtCheckEdit.Checked = false;
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            WebProject project = MainHost.Instance.Project;

            WebAttributeManager am = project.AttributeManager;

            // Only PsgoLanguageSitemaps ticks the box; any other option shows unticked and is
            // saved back as PsgoNoSitemaps.
            generateGoogleSitemapCheckEdit.Checked = project.SettingsGeneral.SitemapGenerationOption == ProjectSitemapGenerationOption.PsgoLanguageSitemaps;
            _initialSitemap = generateGoogleSitemapCheckEdit.Checked;

            // Disabled means the license check failed, so the check box stays unticked and the
            // memo keeps its text.
            if (wantRobotsTxtCheckEdit.Enabled)
            {
                wantRobotsTxtCheckEdit.Checked = project.SettingsGeneral.WantGenerateRobotsTxt;
                _initialRobotsTxt = project.SettingsGeneral.WantGenerateRobotsTxt;

                RobotsTxtController rtc = new RobotsTxtController(project);
                robotsTxtContentMemoEdit.Text = rtc.AdditionalLines;
            }

            analyticsTrackingCodeMemoEdit.Text = am.GetGlobalAttribute("google_analytics", "", true, true);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            WebProject project = MainHost.Instance.Project;

            // The text is trimmed before saving, so whitespace-only input is stored as an empty
            // value.
            project.AttributeManager.SetGlobalAttributeIfModified(
                "google_analytics", analyticsTrackingCodeMemoEdit.Text.Trim(), null, null);

            project.SettingsGeneral.SitemapGenerationOption = 
                generateGoogleSitemapCheckEdit.Checked 
                ? ProjectSitemapGenerationOption.PsgoLanguageSitemaps 
                : ProjectSitemapGenerationOption.PsgoNoSitemaps;
            project.SettingsGeneral.WantGenerateRobotsTxt = wantRobotsTxtCheckEdit.Checked;

            RobotsTxtController rtc = new RobotsTxtController(project);
            // While the check box is disabled, the stored additional lines are left as they were.
            if (wantRobotsTxtCheckEdit.Enabled)
                rtc.AdditionalLines = robotsTxtContentMemoEdit.Text.Trim();

            // A delete is requested only when robots.txt went from on at load to off now; for
            // example, initially true and now unticked sets WantDeleteRobotsTxt.
            if (_initialRobotsTxt && !wantRobotsTxtCheckEdit.Checked)
            {
                rtc = new RobotsTxtController(project);
                rtc.WantDeleteRobotsTxt = true;
            }

            // Same on-to-off rule for the sitemap: only a sitemap that was generated at load is
            // flagged for deletion.
            if (_initialSitemap && !generateGoogleSitemapCheckEdit.Checked)
            {
                SitemapController sc = new SitemapController(project);
                sc.WantDeleteSitemap = true;
            }
        }

        private void wantRobotsTxtCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Re-runs DoUpdateUI so the robots.txt memo's Enabled state follows the check box.
            PerformUpdateUI();
            _owner.markAsNeedsSetProjectBuildStateModified("Sichtbarkeit von Robots.txt wurde geändert.");
        }

        private void robotsTxtContentMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedsSetProjectBuildStateModified("Inhalt von Robots.txt wurde geändert.");
        }

        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            // Wired to the info icon in row 2, next to the sitemap check box.
            MainHost.Instance.ExecuteOnlineCommand("InfoSitemap", null);
        }

        private void myInfoSmallPictureBox2_Click(object sender, EventArgs e)
        {
            // Wired to the info icon in row 3, next to the robots.txt check box.
            MainHost.Instance.ExecuteOnlineCommand("InfoRobotsTxt", null);
        }

        private void myInfoSmallPictureBox3_Click(object sender, EventArgs e)
        {
            // Wired to the info icon in row 0, next to the analytics label.
            MainHost.Instance.ExecuteOnlineCommand("InfoAnalytics", null);
        }
    }
}
