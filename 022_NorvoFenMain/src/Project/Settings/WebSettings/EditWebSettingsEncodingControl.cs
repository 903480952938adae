/*
 * Backs a settings page that moves the current project's HTML optimisation, CSS/JavaScript
 * compression, byte-order-mark and text-encoding options between the project's general settings
 * and this page's controls. InitiallyFillLists fills the encoding combo box, FillItemToControls
 * copies settings into the controls, and FillControlsToItem writes them back and compares
 * before/after snapshots. Any detected change, as well as direct edits of the encoding or BOM
 * controls, asks the owning form to mark the project for a rebuild. Initialize must supply the
 * owner before a save or one of those edits happens, because every such path dereferences it with
 * the null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Project.Settings.WebSettings
{
    public partial class EditWebSettingsEncodingControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Owning form that receives rebuild requests; stays null until Initialize is called.
        /// </summary>
        private EditWebSettingsForm? _owner;

        public EditWebSettingsEncodingControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode) return;
        }

        public void Initialize(EditWebSettingsForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Resolved from the host on every access, so it always reflects whichever project is
        /// currently loaded.
        /// </summary>
        private static WebProject webProject => MainHost.Instance.Project;

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Skips both this control's update and the base update when the controller refuses it.
            if (information.CanDoUpdateUI(UuiController) == false) return;

            base.DoUpdateUI(information);
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            // Collects web names in order: the four well-known encodings first, then every
            // encoding the platform reports, so common choices head the list.
            var encodingNames = new List<string>();
            checkAddEncoding(encodingNames, Encoding.UTF8);
            checkAddEncoding(encodingNames, Encoding.Unicode);
            checkAddEncoding(encodingNames, Encoding.UTF32);
            checkAddEncoding(encodingNames, Encoding.Default);
            foreach (var encoding in Encoding.GetEncodings())
            {
                checkAddEncoding(encodingNames, encoding.GetEncoding());
            }
            foreach (var name in encodingNames)
            {
                encodingComboBoxEdit.Properties.Items.Add(name);
            }
        }

        /// <summary>
        /// Adds the encoding's WebName only if absent; e.g. "utf-8" added from Encoding.UTF8 is not
        /// repeated when Encoding.GetEncodings yields it again.
        /// </summary>
        private static void checkAddEncoding(ICollection<string> encodings, Encoding encoding)
        {
            if (encodings.Contains(encoding.WebName)) return;
            encodings.Add(encoding.WebName);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Snapshot of all eight values joined with commas, e.g.
            // "True,False,False,False,False,True,True,utf-8"; booleans render as "True"/"False".
            string backup = string.Join(",", webProject.SettingsGeneral.CleanupArticleTextsHtml.ToString(), webProject.SettingsGeneral.CompressCssFiles.ToString(), webProject.SettingsGeneral.CompressJavaScriptFiles.ToString(), webProject.SettingsGeneral.CompressJavaScriptInline.ToString(), webProject.SettingsGeneral.CompressCssInline.ToString(), webProject.SettingsGeneral.CompressHtmlFiles.ToString(), webProject.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(), webProject.SettingsGeneral.RawWrittenTextFileEncoding);

            webProject.SettingsGeneral.CleanupArticleTextsHtml = optimizeHtmlCodeCheckBox.Checked;
            webProject.SettingsGeneral.CompressCssFiles = compressCssFilesCheckEdit.Checked;
            webProject.SettingsGeneral.CompressJavaScriptFiles = compressJavaScriptFilesCheckEdit.Checked;
            webProject.SettingsGeneral.CompressJavaScriptInline = compressJavaScriptInlineCheckEdit.Checked;
            webProject.SettingsGeneral.CompressCssInline = compressCssInlineCheckEdit.Checked;
            webProject.SettingsGeneral.CompressHtmlFiles = compressHtmlFilesCheckEdit.Checked;
            webProject.SettingsGeneral.WriteTextFilesWithBomIfApplicable = writeBomCheckEdit.Checked;
            // The selected item is a web name string from InitiallyFillLists.
            webProject.SettingsGeneral.RawWrittenTextFileEncoding = (string)encodingComboBoxEdit.EditValue;

            // Built the same way as the backup, so the two strings differ exactly when at least
            // one setting changed.
            string? current = string.Join(",", webProject.SettingsGeneral.CleanupArticleTextsHtml.ToString(), webProject.SettingsGeneral.CompressCssFiles.ToString(), webProject.SettingsGeneral.CompressJavaScriptFiles.ToString(), webProject.SettingsGeneral.CompressJavaScriptInline.ToString(), webProject.SettingsGeneral.CompressCssInline.ToString(), webProject.SettingsGeneral.CompressHtmlFiles.ToString(), webProject.SettingsGeneral.WriteTextFilesWithBomIfApplicable.ToString(), webProject.SettingsGeneral.RawWrittenTextFileEncoding);

            if (backup != current)
            {
                // Requests a rebuild only when the snapshots differ; saving unchanged values
                // triggers nothing.
                _owner!.MarkAsNeedRebuild("Kodierungs-Einstellungen wurden geändert.");
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // Reloads the dynamic settings before the general settings are read into the controls.
            webProject.SettingsDynamic.Reload();

            optimizeHtmlCodeCheckBox.Checked = webProject.SettingsGeneral.CleanupArticleTextsHtml;
            compressCssFilesCheckEdit.Checked = webProject.SettingsGeneral.CompressCssFiles;
            compressJavaScriptFilesCheckEdit.Checked = webProject.SettingsGeneral.CompressJavaScriptFiles;
            compressJavaScriptInlineCheckEdit.Checked = webProject.SettingsGeneral.CompressJavaScriptInline;
            compressCssInlineCheckEdit.Checked = webProject.SettingsGeneral.CompressCssInline;
            compressHtmlFilesCheckEdit.Checked = webProject.SettingsGeneral.CompressHtmlFiles;
            writeBomCheckEdit.Checked = webProject.SettingsGeneral.WriteTextFilesWithBomIfApplicable;
            // Assigning a web name selects the matching item when that name was added by
            // InitiallyFillLists.
            encodingComboBoxEdit.EditValue = webProject.SettingsGeneral.RawWrittenTextFileEncoding;
        }

        private void encodingComboBoxEdit_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            // Flags a rebuild as soon as the selection changes, before any save.
            _owner!.MarkAsNeedRebuild("Encoding wurde geändert.");
        }

        private void writeBomCheckEdit_CheckedChanged(object? sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            // Flags a rebuild whenever the BOM checkbox toggles, independent of the later snapshot
            // comparison.
            _owner!.MarkAsNeedRebuild("BOM-Einstellung wurde geändert.");
        }
    }
}
