/*
 * Loads the website name, slogan, visibility flags, auto dark mode, footer-link and texturizing
 * settings of the current project into this page's editors, and writes them back.
 * FillItemToControls reads the settings from the project's global attributes, general settings and
 * TexturizerHelper; FillControlsToItem stores the editor states the same way. Each edit handler
 * tells the owning form that a rebuild is needed and then refreshes the enabled states. Initialize
 * should run before FillItemToControls, because assigning Text or Checked there can raise those
 * handlers, which call into _owner.
 */
using System;
using System.Globalization;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.LicensingV16;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    public partial class ConfigureWebProjectNameContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Owning configuration form, set by Initialize; the change handlers use it to report why a
        /// rebuild is needed.
        /// </summary>
        private ConfigureWebProjectForm _owner;

        public ConfigureWebProjectNameContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
        }

        public void Initialize(ConfigureWebProjectForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Führt ein UI-Update durch.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Leaves before the base update and the enabled-state logic whenever the controller
            // does not allow an update right now.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // The name and slogan boxes are usable only while "show website name" is checked; the
            // same checkbox controls both, so unchecking it greys out the two boxes together.
            WebsiteNameTextBox.Enabled = checkBoxWebsiteNameVisible.Checked;
            webNameSloganTextBox.Enabled = checkBoxWebsiteNameVisible.Checked;
        }

        /// <summary>
        /// Lädt alle Dateneigenschaften der Detailsicht in die GUI-Controls.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var project = AppHost.MainHost.Instance.Project;
            var am = project.AttributeManager;

            // With a trial license, the footer link is forced on and locked, and the info icon is
            // shown; clicking that icon opens the license-limit dialog. With any other license,
            // the stored project setting applies and the icon is hidden.
            if (LicenseManager.Instance.CurrentVersion.VersionType == VersionTypes.Trial)
            {
                showNorvoFenFooterLinkCheckEdit.Enabled = false;
                showNorvoFenFooterLinkCheckEdit.Checked = true;
                mySimpleSvgPictureControl2.Visible = true;
            }
            else
            {
                showNorvoFenFooterLinkCheckEdit.Enabled = true;
                showNorvoFenFooterLinkCheckEdit.Checked = project.SettingsGeneral.NorvoFenFooterLinkVisible;
                mySimpleSvgPictureControl2.Visible = false;
            }

            // Each global attribute is read with an empty default, so a missing attribute loads as
            // empty text.
            WebsiteNameTextBox.Text = am.GetGlobalAttribute("web_name", "", true, true);
            webNameSloganTextBox.Text = am.GetGlobalAttribute("web_name_slogan", "", true, true);

            // Flags are stored as strings and turned into booleans here; FillControlsToItem writes
            // them back as "true" or "false".
            checkBoxLogoVisible.Checked = am.GetGlobalAttribute("show_web_logo", "", true, true).ToBoolean();
            checkBoxWebsiteNameVisible.Checked = am.GetGlobalAttribute("show_web_name", "", true, true).ToBoolean();
            checkBoxSearchFieldVisible.Checked = am.GetGlobalAttribute("search_field_visible", "", true, true).ToBoolean();
            showCopyrightCheckEdit.Checked = am.GetGlobalAttribute("show_copyright", "", true, true).ToBoolean();
            autoDarkModeCheckEdit.Checked = am.GetGlobalAttribute("autodarkmode", "", true, true).ToBoolean();

            var th = new TexturizerHelper(project);
            var values = th.GetValues();
            texturizeCheckEdit.Checked = values.WantApply;

            // When texturizing is not available, its checkbox and info icon are hidden, but the
            // WantApply value loaded above is still written back unchanged by FillControlsToItem.
            if (!TexturizerHelper.IsEnabled)
            {
                texturizeCheckEdit.Visible = false;
                texturizeInfoBox.Visible = false;
            }
        }

        /// <summary>
        /// Übernimmt alle Dateneigenschaften der GUI-Controls in die Datenklassen.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            var project = AppHost.MainHost.Instance.Project;
            var am = project.AttributeManager;

            // Name and slogan are trimmed before storing, so "  My Shop " is saved as "My Shop";
            // an attribute is written only when its value differs from the stored one.
            am.SetGlobalAttributeIfModified("web_name", WebsiteNameTextBox.Text.Trim(), null);
            am.SetGlobalAttributeIfModified("web_name_slogan", webNameSloganTextBox.Text.Trim(), null);
            // Checked true gives "True" with the invariant culture, which is lowercased to "true",
            // the same form the loader parses.
            am.SetGlobalAttributeIfModified("show_web_logo", checkBoxLogoVisible.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null);
            am.SetGlobalAttributeIfModified("show_web_name", checkBoxWebsiteNameVisible.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null);
            am.SetGlobalAttributeIfModified("search_field_visible", checkBoxSearchFieldVisible.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null);
            am.SetGlobalAttributeIfModified("autodarkmode", autoDarkModeCheckEdit.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null);
            am.SetGlobalAttributeIfModified("show_copyright", showCopyrightCheckEdit.Checked.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(), null);
            // In trial mode the checkbox was forced to checked, so true is stored here.
            project.SettingsGeneral.NorvoFenFooterLinkVisible = showNorvoFenFooterLinkCheckEdit.Checked;

            var th = new TexturizerHelper(project);
            th.SetValues(new TexturizerValuesModel() { WantApply = texturizeCheckEdit.Checked, });
        }

        #region Events

        private void WebsiteNameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            // Each change handler records a readable reason for the rebuild, then runs
            // PerformUpdateUI so that DoUpdateUI recomputes the enabled states.
            _owner.markAsNeedRebuild("Website-Name wurde geändert.");
            PerformUpdateUI();
        }

        private void webNameSloganTextBox_EditValueChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedRebuild("Website-Slogan wurde geändert.");
            PerformUpdateUI();
        }

        private void checkBoxWebsiteNameVisible_CheckedChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedRebuild("Sichtbarkeit von Website-Name/-Slogan wurde geändert.");
            PerformUpdateUI();
        }

        private void checkBoxSearchFieldVisible_CheckedChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedRebuild("Suchfeld-Sichtbarkeit wurde geändert.");
            PerformUpdateUI();
        }

        private void norvoFenFooterLinkPictureBox_Click(object sender, EventArgs e)
        {
            // Shows the license-limit dialog modally over this control and disposes it when the
            // dialog closes.
            using (var f = new Tools.Licensing.LicenseLimitExeededMessageBoxForm())
            {
                f.ShowDialog(this);
            }
        }

        private void ShowNorvoFenFooterLinkCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedRebuild("Feld \"Erstellt mit NorvoFen\" anzeigen' wurde geändert.");
            PerformUpdateUI();
        }

        private void texturizeInfoBox_Click(object sender, EventArgs e)
        {
            // The info icons start named online commands on the main host instead of showing local
            // help.
            MainHost.Instance.ExecuteOnlineCommand("Texturize-Project");
        }

        private void mySimpleSvgPictureControl1_Click(object sender, EventArgs e)
        {
            MainHost.Instance.ExecuteOnlineCommand("Auto-Dark-Mode");
        }

        private void autoDarkModeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            _owner.markAsNeedRebuild("Feld \"Automatischer Dunkelmodus\" wurde geändert.");
            PerformUpdateUI();
        }

        private void mySimpleSvgPictureControl1_SizeChanged(object sender, EventArgs e)
        {
        }

        #endregion Events
    }
}
