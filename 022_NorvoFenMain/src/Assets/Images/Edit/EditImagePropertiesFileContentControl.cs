/*
 * Shows, read-only, the file names and on-disk paths of an image asset's working copy, original
 * and imported versions, taken from the ImageAsset of the owning EditImagePropertiesForm.
 * Initialize must store the owner before NotifyInitializeTabPage runs. That method reads each
 * path, checks on disk whether the file and its folder exist, fills the boxes, marks missing files
 * in red and puts pixel sizes into button tooltips. DoUpdateUI later turns the stored existence
 * flags into visibility of each path box's open-file and open-folder buttons. The click handlers
 * act on those buttons by index.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.BC;
using NorvoFen.RuntimeBase.SourceCodeWork;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.Edit
{
    public class EditImagePropertiesFileContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only at the very end of NotifyInitializeTabPage; NotifyOutputFileNameChanged does
        /// nothing while it is false.
        /// </summary>
        private bool _initializedLocationTab;
        /// <summary>
        /// Each file/folder flag pair is computed only in NotifyInitializeTabPage and read by
        /// DoUpdateUI, so it reflects the disk state at that moment until the tab is initialized
        /// again.
        /// </summary>
        private bool _sourceFilePathExists;
        private bool _sourceFilePathDirectoryExists;

        private bool _originalSourceFilePathExists;
        private bool _originalSourceFilePathDirectoryExists;

        private bool _importOriginFilePathExists;
        private bool _importOriginFilePathDirectoryExists;

        /// <summary>
        /// Assigned by Initialize; the Notify methods and click handlers dereference it, so calling
        /// them before Initialize throws a NullReferenceException.
        /// </summary>
        private EditImagePropertiesForm _owner;

        public EditImagePropertiesFileContentControl()
        {
            this.InitializeComponent();

            // The grid setting is read only at run time; while the designer hosts the control the
            // layout keeps its designer default.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        /// <summary>
        /// Must be called before NotifyInitializeTabPage, NotifyOutputFileNameChanged or any button
        /// click reaches this control.
        /// </summary>
        public void Initialize(EditImagePropertiesForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Runs only when CanDoUpdateUI allows it. Button index 0 is the open-file button and index
        /// 1 the open-folder button, matching the order added in InitializeComponent. Before
        /// NotifyInitializeTabPage has run, every flag is false, so all six buttons are hidden.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                this.workingCopySourcePathTextBox.Properties.Buttons[0].Visible = _sourceFilePathExists;
                this.workingCopySourcePathTextBox.Properties.Buttons[1].Visible = _sourceFilePathDirectoryExists;

                this.originalSourcePathTextBox.Properties.Buttons[0].Visible = _originalSourceFilePathExists;
                this.originalSourcePathTextBox.Properties.Buttons[1].Visible = _originalSourceFilePathDirectoryExists;

                this.importedFromPathTextBox.Properties.Buttons[0].Visible = _importOriginFilePathExists;
                this.importedFromPathTextBox.Properties.Buttons[1].Visible = _importOriginFilePathDirectoryExists;
            }
        }

        /// <summary>
        /// Fills the whole tab from the owner's asset. Output names and plain file names go into
        /// their boxes, full paths into the three path boxes. Existence flags are computed from
        /// those paths for DoUpdateUI.
        /// </summary>
        public void NotifyInitializeTabPage()
        {
            this.workingCopyOutputFileNameTextBox.Text = _owner.ImageAsset.GetVisualOutputFileName(ImageFileVersion3.WorkingCopy);
            this.contentCopyOutputFileNameTextEdit.Text = _owner.ImageAsset.GetVisualOutputFileName(ImageFileVersion3.ContentCopy);

            this.workingCopyFileNameTextBox.Text = ZspPathHelper.GetFileNameFromFilePath(_owner.ImageAsset.GetFilePath(ImageFileVersion1.WorkingCopy));
            this.originalFileNameTextBox.Text = ZspPathHelper.GetFileNameFromFilePath(_owner.ImageAsset.GetFilePath(ImageFileVersion1.Original));

            var docSourceFilePath = _owner.ImageAsset.GetFilePath(ImageFileVersion1.WorkingCopy);
            var docOriginalSourceFilePath = _owner.ImageAsset.GetFilePath(ImageFileVersion1.Original);
            var docImportedFilePath = _owner.ImageAsset.GetFilePath(ImageFileVersion1.Imported);

            // Null paths become empty strings before construction. The ?. handles a null result
            // from Construct, in which case both flags of that pair end up false.
            var fiDocSourceFilePath = FileInfoHelper.Construct(docSourceFilePath ?? string.Empty);
            var fiDocSmallSourceFilePath = FileInfoHelper.Construct(docOriginalSourceFilePath ?? string.Empty);
            var fiDocImportFilePath = FileInfoHelper.Construct(docImportedFilePath ?? string.Empty);

            // The folder flag is independent of the file flag. If a path's folder exists but the
            // file does not, only the open-folder button is shown. A null Directory, as for a root
            // path, also yields false through the property pattern.
            _sourceFilePathDirectoryExists = fiDocSourceFilePath?.Directory is {Exists: true};
            _sourceFilePathExists = fiDocSourceFilePath?.Exists == true;

            _originalSourceFilePathDirectoryExists = fiDocSmallSourceFilePath?.Directory is {Exists: true};
            _originalSourceFilePathExists = fiDocSmallSourceFilePath?.Exists == true;

            _importOriginFilePathDirectoryExists = fiDocImportFilePath?.Directory is {Exists: true};
            _importOriginFilePathExists = fiDocImportFilePath?.Exists == true;

            this.workingCopySourcePathTextBox.Text = _owner.ImageAsset.GetFilePath(ImageFileVersion1.WorkingCopy);
            this.originalSourcePathTextBox.Text = _owner.ImageAsset.GetFilePath(ImageFileVersion1.Original);
            this.importedFromPathTextBox.Text = _owner.ImageAsset.GetFilePath(ImageFileVersion1.Imported);

            // A missing file is shown with red text on the skin's dialog background. Existing
            // files keep the colors set in InitializeComponent.
            if (!_sourceFilePathExists)
            {
                this.workingCopySourcePathTextBox.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
                this.workingCopySourcePathTextBox.ForeColor = Color.Red;
            }

            if (!_importOriginFilePathExists)
            {
                this.importedFromPathTextBox.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
                this.importedFromPathTextBox.ForeColor = Color.Red;
            }

            if (!_originalSourceFilePathExists)
            {
                this.originalSourcePathTextBox.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
                this.originalSourcePathTextBox.ForeColor = Color.Red;
            }

            if (!_importOriginFilePathExists)
            {
                this.importedFromPathTextBox.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
                this.importedFromPathTextBox.ForeColor = Color.Red;
            }

            // Bildgröße
            if (File.Exists(this.workingCopySourcePathTextBox.Text))
            {
                // The dimension lookup is guarded by its own File.Exists check on the box's text
                // rather than by the flags. The result replaces the designer tooltip of button 0,
                // for example an image of 1920 by 1080 shows "1920 x 1080 Pixel".
                var imDocSource = Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(this.workingCopySourcePathTextBox.Text);

                this.workingCopySourcePathTextBox.Properties.Buttons[0].ToolTip = $"{imDocSource.Width} x {imDocSource.Height} Pixel";
            }

            if (File.Exists(this.smallSourcePathTextBox.Text))
            {
                var imDocSourceSmall = Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(this.smallSourcePathTextBox.Text);

                this.smallSourcePathTextBox.Properties.Buttons[0].ToolTip = $"{imDocSourceSmall.Width} x {imDocSourceSmall.Height} Pixel";
            }

            if (File.Exists(this.originalSourcePathTextBox.Text))
            {
                var imDocOriginalSource = Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(this.originalSourcePathTextBox.Text);

                this.originalSourcePathTextBox.Properties.Buttons[0].ToolTip = $"{imDocOriginalSource.Width} x {imDocOriginalSource.Height} Pixel";
            }

            if (File.Exists(this.importedFromPathTextBox.Text))
            {
                var importOrigin = Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions(this.importedFromPathTextBox.Text);

                this.importedFromPathTextBox.Properties.Buttons[0].ToolTip = $"{importOrigin.Width} x {importOrigin.Height} Pixel";
            }

            // Set last so that output names are only refreshed by NotifyOutputFileNameChanged once
            // every box has been filled.
            _initializedLocationTab = true;
        }

        /// <summary>
        /// Index 0 hands the working-copy path to the shell to open, and index 1 opens Explorer
        /// with the file selected. The path is re-read from the asset at click time, not taken from
        /// the box. DoUpdateUI hides these buttons when the file or folder is missing.
        /// </summary>
        private void workingCopySourcePathTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Index)
            {
                case 0:
                    MainHost.Instance.ShellExecute(_owner.ImageAsset.GetFilePath(ImageFileVersion1.WorkingCopy));

                    break;

                case 1:
                    MainHost.Instance.OpenExplorerAndSelectFile(new FileInfo(_owner.ImageAsset.GetFilePath(ImageFileVersion1.WorkingCopy)));

                    break;
            }
        }

        /// <summary>
        /// Same two-button scheme as the working-copy box, applied to the original version's path.
        /// </summary>
        private void originalSourcePathTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Index)
            {
                case 0:
                    MainHost.Instance.ShellExecute(_owner.ImageAsset.GetFilePath(ImageFileVersion1.Original));

                    break;

                case 1:
                    MainHost.Instance.OpenExplorerAndSelectFile(new FileInfo(_owner.ImageAsset.GetFilePath(ImageFileVersion1.Original)));

                    break;
            }
        }

        /// <summary>
        /// Same two-button scheme, applied to the path the image was imported from.
        /// </summary>
        private void importedFromPathTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Index)
            {
                case 0:
                    MainHost.Instance.ShellExecute(_owner.ImageAsset.GetFilePath(ImageFileVersion1.Imported));

                    break;

                case 1:
                    MainHost.Instance.OpenExplorerAndSelectFile(new FileInfo(_owner.ImageAsset.GetFilePath(ImageFileVersion1.Imported)));

                    break;
            }
        }

        private void smallSourcePathTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// Refreshes only the two output-name boxes. Before the tab is initialized this is a no-op,
        /// because NotifyInitializeTabPage writes the same values anyway.
        /// </summary>
        public void NotifyOutputFileNameChanged()
        {
            if (_initializedLocationTab)
            {
                this.workingCopyOutputFileNameTextBox.Text = _owner.ImageAsset.GetVisualOutputFileName(ImageFileVersion3.WorkingCopy);
                this.contentCopyOutputFileNameTextEdit.Text = _owner.ImageAsset.GetVisualOutputFileName(ImageFileVersion3.ContentCopy);
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is a two-column table panel: an auto-sized label column and a relative value
        /// column. Rows 0 to 8 are auto-sized, and a final relative row takes up the spare height.
        /// Rows 7 and 8 hold controls created hidden. Every editor is read-only. Each path box
        /// receives two glyph buttons, and their order fixes the indexes used by DoUpdateUI and the
        /// click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions6 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions7 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions8 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditImagePropertiesFileContentControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
            this.smallFileNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.contentCopyOutputFileNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.workingCopyOutputFileNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.originalFileNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.workingCopyFileNameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.importedFromPathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl17 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.originalSourcePathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.smallSourcePathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.labelControl16 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.workingCopySourcePathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.smallFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallFileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentCopyOutputFileNameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentCopyOutputFileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyOutputFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyOutputFileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalFileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyFileNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyFileNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importedFromPathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importedFromPathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalSourcePathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalSourcePathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallSourcePathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallSourcePathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopySourcePathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopySourcePathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // smallFileNameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.smallFileNameTextBox, 1);
            this.smallFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smallFileNameTextBox.Location = new System.Drawing.Point(174, 270);
            this.smallFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.smallFileNameTextBox.Name = "smallFileNameTextBox";
            this.smallFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.smallFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.smallFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.smallFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.smallFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.smallFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.smallFileNameTextBox.Properties.AutoHeight = false;
            this.smallFileNameTextBox.Properties.NullValuePrompt = null;
            this.smallFileNameTextBox.Properties.ReadOnly = true;
            this.smallFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.smallFileNameTextBox, 7);
            this.smallFileNameTextBox.Size = new System.Drawing.Size(210, 30);
            this.smallFileNameTextBox.TabIndex = 25;
            this.smallFileNameTextBox.Visible = false;
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new System.Drawing.Point(0, 276);
            this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl5.Name = "myLabelControl5";
            this.myNormalTablePanel1.SetRow(this.myLabelControl5, 7);
            this.myLabelControl5.Size = new System.Drawing.Size(98, 17);
            this.myLabelControl5.TabIndex = 24;
            this.myLabelControl5.Text = "Klein-Dateiname:";
            this.myLabelControl5.Visible = false;
            // 
            // contentCopyOutputFileNameTextEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.contentCopyOutputFileNameTextEdit, 1);
            this.contentCopyOutputFileNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentCopyOutputFileNameTextEdit.Location = new System.Drawing.Point(174, 36);
            this.contentCopyOutputFileNameTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.contentCopyOutputFileNameTextEdit.Name = "contentCopyOutputFileNameTextEdit";
            this.contentCopyOutputFileNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.contentCopyOutputFileNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.contentCopyOutputFileNameTextEdit.Properties.Appearance.Options.UseFont = true;
            this.contentCopyOutputFileNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.contentCopyOutputFileNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.contentCopyOutputFileNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.contentCopyOutputFileNameTextEdit.Properties.AutoHeight = false;
            this.contentCopyOutputFileNameTextEdit.Properties.NullValuePrompt = null;
            this.contentCopyOutputFileNameTextEdit.Properties.ReadOnly = true;
            this.contentCopyOutputFileNameTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.contentCopyOutputFileNameTextEdit, 1);
            this.contentCopyOutputFileNameTextEdit.Size = new System.Drawing.Size(210, 30);
            this.contentCopyOutputFileNameTextEdit.TabIndex = 21;
            // 
            // workingCopyOutputFileNameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.workingCopyOutputFileNameTextBox, 1);
            this.workingCopyOutputFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workingCopyOutputFileNameTextBox.Location = new System.Drawing.Point(174, 0);
            this.workingCopyOutputFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.workingCopyOutputFileNameTextBox.Name = "workingCopyOutputFileNameTextBox";
            this.workingCopyOutputFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.workingCopyOutputFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.workingCopyOutputFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.workingCopyOutputFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.workingCopyOutputFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.workingCopyOutputFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.workingCopyOutputFileNameTextBox.Properties.AutoHeight = false;
            this.workingCopyOutputFileNameTextBox.Properties.NullValuePrompt = null;
            this.workingCopyOutputFileNameTextBox.Properties.ReadOnly = true;
            this.workingCopyOutputFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.workingCopyOutputFileNameTextBox, 0);
            this.workingCopyOutputFileNameTextBox.Size = new System.Drawing.Size(210, 30);
            this.workingCopyOutputFileNameTextBox.TabIndex = 19;
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 42);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel1.SetRow(this.myLabelControl3, 1);
            this.myLabelControl3.Size = new System.Drawing.Size(163, 17);
            this.myLabelControl3.TabIndex = 20;
            this.myLabelControl3.Text = "Inhalts-Ausgabe-Dateiname:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 6);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(167, 17);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Arbeits-Ausgabe-Dateiname:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 120);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 3);
            this.myLabelControl1.Size = new System.Drawing.Size(116, 17);
            this.myLabelControl1.TabIndex = 26;
            this.myLabelControl1.Text = "Original-Dateiname:";
            // 
            // originalFileNameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.originalFileNameTextBox, 1);
            this.originalFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.originalFileNameTextBox.Location = new System.Drawing.Point(174, 114);
            this.originalFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.originalFileNameTextBox.Name = "originalFileNameTextBox";
            this.originalFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.originalFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.originalFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.originalFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.originalFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.originalFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.originalFileNameTextBox.Properties.AutoHeight = false;
            this.originalFileNameTextBox.Properties.NullValuePrompt = null;
            this.originalFileNameTextBox.Properties.ReadOnly = true;
            this.originalFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.originalFileNameTextBox, 3);
            this.originalFileNameTextBox.Size = new System.Drawing.Size(210, 30);
            this.originalFileNameTextBox.TabIndex = 27;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new System.Drawing.Point(0, 84);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 2);
            this.labelControl2.Size = new System.Drawing.Size(111, 17);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "Arbeits-Dateiname:";
            // 
            // workingCopyFileNameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.workingCopyFileNameTextBox, 1);
            this.workingCopyFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workingCopyFileNameTextBox.Location = new System.Drawing.Point(174, 78);
            this.workingCopyFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.workingCopyFileNameTextBox.Name = "workingCopyFileNameTextBox";
            this.workingCopyFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.workingCopyFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.workingCopyFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.workingCopyFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.workingCopyFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.workingCopyFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.workingCopyFileNameTextBox.Properties.AutoHeight = false;
            this.workingCopyFileNameTextBox.Properties.NullValuePrompt = null;
            this.workingCopyFileNameTextBox.Properties.ReadOnly = true;
            this.workingCopyFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.workingCopyFileNameTextBox, 2);
            this.workingCopyFileNameTextBox.Size = new System.Drawing.Size(210, 30);
            this.workingCopyFileNameTextBox.TabIndex = 23;
            // 
            // importedFromPathTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.importedFromPathTextBox, 1);
            this.importedFromPathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.importedFromPathTextBox.Location = new System.Drawing.Point(174, 228);
            this.importedFromPathTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.importedFromPathTextBox.Name = "importedFromPathTextBox";
            this.importedFromPathTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.importedFromPathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.importedFromPathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.importedFromPathTextBox.Properties.Appearance.Options.UseFont = true;
            this.importedFromPathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.importedFromPathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.importedFromPathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.importedFromPathTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions5.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions5.SvgImage")));
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            editorButtonImageOptions6.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions6.SvgImage")));
            serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject5.Options.UseForeColor = true;
            serializableAppearanceObject5.Options.UseTextOptions = true;
            serializableAppearanceObject6.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject6.Options.UseForeColor = true;
            serializableAppearanceObject6.Options.UseTextOptions = true;
            serializableAppearanceObject7.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject7.Options.UseForeColor = true;
            serializableAppearanceObject7.Options.UseTextOptions = true;
            serializableAppearanceObject8.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject8.Options.UseForeColor = true;
            serializableAppearanceObject8.Options.UseTextOptions = true;
            this.importedFromPathTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Bild anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions6, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Ordner anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.importedFromPathTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.importedFromPathTextBox.Properties.NullValuePrompt = null;
            this.importedFromPathTextBox.Properties.ReadOnly = true;
            this.importedFromPathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.importedFromPathTextBox, 6);
            this.importedFromPathTextBox.Size = new System.Drawing.Size(210, 30);
            this.importedFromPathTextBox.TabIndex = 35;
            this.importedFromPathTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.importedFromPathTextBox_ButtonClick);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(0, 192);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 5);
            this.myLabelControl2.Size = new System.Drawing.Size(111, 17);
            this.myLabelControl2.TabIndex = 32;
            this.myLabelControl2.Text = "Original-Quellpfad:";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl17, 0);
            this.labelControl17.IsGrayed = false;
            this.labelControl17.Location = new System.Drawing.Point(0, 234);
            this.labelControl17.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl17.Name = "labelControl17";
            this.myNormalTablePanel1.SetRow(this.labelControl17, 6);
            this.labelControl17.Size = new System.Drawing.Size(116, 17);
            this.labelControl17.TabIndex = 34;
            this.labelControl17.Text = "Importiert von Pfad:";
            // 
            // myLabelControl6
            // 
            this.myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl6.Appearance.Options.UseFont = true;
            this.myLabelControl6.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl6, 0);
            this.myLabelControl6.IsGrayed = false;
            this.myLabelControl6.Location = new System.Drawing.Point(0, 312);
            this.myLabelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl6.Name = "myLabelControl6";
            this.myNormalTablePanel1.SetRow(this.myLabelControl6, 8);
            this.myLabelControl6.Size = new System.Drawing.Size(93, 17);
            this.myLabelControl6.TabIndex = 30;
            this.myLabelControl6.Text = "Klein-Quellpfad:";
            this.myLabelControl6.Visible = false;
            // 
            // originalSourcePathTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.originalSourcePathTextBox, 1);
            this.originalSourcePathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.originalSourcePathTextBox.Location = new System.Drawing.Point(174, 186);
            this.originalSourcePathTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.originalSourcePathTextBox.Name = "originalSourcePathTextBox";
            this.originalSourcePathTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.originalSourcePathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.originalSourcePathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.originalSourcePathTextBox.Properties.Appearance.Options.UseFont = true;
            this.originalSourcePathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.originalSourcePathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.originalSourcePathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.originalSourcePathTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions3.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions3.SvgImage")));
            serializableAppearanceObject9.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject9.Options.UseForeColor = true;
            serializableAppearanceObject9.Options.UseTextOptions = true;
            serializableAppearanceObject10.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject10.Options.UseForeColor = true;
            serializableAppearanceObject10.Options.UseTextOptions = true;
            serializableAppearanceObject11.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject11.Options.UseForeColor = true;
            serializableAppearanceObject11.Options.UseTextOptions = true;
            serializableAppearanceObject12.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject12.Options.UseForeColor = true;
            serializableAppearanceObject12.Options.UseTextOptions = true;
            editorButtonImageOptions4.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions4.SvgImage")));
            serializableAppearanceObject13.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject13.Options.UseForeColor = true;
            serializableAppearanceObject13.Options.UseTextOptions = true;
            serializableAppearanceObject14.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject14.Options.UseForeColor = true;
            serializableAppearanceObject14.Options.UseTextOptions = true;
            serializableAppearanceObject15.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject15.Options.UseForeColor = true;
            serializableAppearanceObject15.Options.UseTextOptions = true;
            serializableAppearanceObject16.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject16.Options.UseForeColor = true;
            serializableAppearanceObject16.Options.UseTextOptions = true;
            this.originalSourcePathTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "Bild anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "Ordner anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.originalSourcePathTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.originalSourcePathTextBox.Properties.NullValuePrompt = null;
            this.originalSourcePathTextBox.Properties.ReadOnly = true;
            this.originalSourcePathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.originalSourcePathTextBox, 5);
            this.originalSourcePathTextBox.Size = new System.Drawing.Size(210, 30);
            this.originalSourcePathTextBox.TabIndex = 33;
            this.originalSourcePathTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.originalSourcePathTextBox_ButtonClick);
            // 
            // smallSourcePathTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.smallSourcePathTextBox, 1);
            this.smallSourcePathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smallSourcePathTextBox.Location = new System.Drawing.Point(174, 306);
            this.smallSourcePathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.smallSourcePathTextBox.Name = "smallSourcePathTextBox";
            this.smallSourcePathTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.smallSourcePathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.smallSourcePathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.smallSourcePathTextBox.Properties.Appearance.Options.UseFont = true;
            this.smallSourcePathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.smallSourcePathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.smallSourcePathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.smallSourcePathTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions7.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions7.SvgImage")));
            serializableAppearanceObject17.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject17.Options.UseForeColor = true;
            serializableAppearanceObject17.Options.UseTextOptions = true;
            serializableAppearanceObject18.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject18.Options.UseForeColor = true;
            serializableAppearanceObject18.Options.UseTextOptions = true;
            serializableAppearanceObject19.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject19.Options.UseForeColor = true;
            serializableAppearanceObject19.Options.UseTextOptions = true;
            serializableAppearanceObject20.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject20.Options.UseForeColor = true;
            serializableAppearanceObject20.Options.UseTextOptions = true;
            editorButtonImageOptions8.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions8.SvgImage")));
            serializableAppearanceObject21.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject21.Options.UseForeColor = true;
            serializableAppearanceObject21.Options.UseTextOptions = true;
            serializableAppearanceObject22.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject22.Options.UseForeColor = true;
            serializableAppearanceObject22.Options.UseTextOptions = true;
            serializableAppearanceObject23.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject23.Options.UseForeColor = true;
            serializableAppearanceObject23.Options.UseTextOptions = true;
            serializableAppearanceObject24.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject24.Options.UseForeColor = true;
            serializableAppearanceObject24.Options.UseTextOptions = true;
            this.smallSourcePathTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions7, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "Bild anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions8, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "Ordner anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.smallSourcePathTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.smallSourcePathTextBox.Properties.NullValuePrompt = null;
            this.smallSourcePathTextBox.Properties.ReadOnly = true;
            this.smallSourcePathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.smallSourcePathTextBox, 8);
            this.smallSourcePathTextBox.Size = new System.Drawing.Size(210, 30);
            this.smallSourcePathTextBox.TabIndex = 31;
            this.smallSourcePathTextBox.Visible = false;
            this.smallSourcePathTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.smallSourcePathTextBox_ButtonClick);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl16, 0);
            this.labelControl16.IsGrayed = false;
            this.labelControl16.Location = new System.Drawing.Point(0, 156);
            this.labelControl16.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelControl16.Name = "labelControl16";
            this.myNormalTablePanel1.SetRow(this.labelControl16, 4);
            this.labelControl16.Size = new System.Drawing.Size(106, 17);
            this.labelControl16.TabIndex = 28;
            this.labelControl16.Text = "Arbeits-Quellpfad:";
            // 
            // workingCopySourcePathTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.workingCopySourcePathTextBox, 1);
            this.workingCopySourcePathTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workingCopySourcePathTextBox.Location = new System.Drawing.Point(174, 150);
            this.workingCopySourcePathTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.workingCopySourcePathTextBox.Name = "workingCopySourcePathTextBox";
            this.workingCopySourcePathTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.workingCopySourcePathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.workingCopySourcePathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.workingCopySourcePathTextBox.Properties.Appearance.Options.UseFont = true;
            this.workingCopySourcePathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.workingCopySourcePathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.workingCopySourcePathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.workingCopySourcePathTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            serializableAppearanceObject25.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject25.Options.UseForeColor = true;
            serializableAppearanceObject25.Options.UseTextOptions = true;
            serializableAppearanceObject26.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject26.Options.UseForeColor = true;
            serializableAppearanceObject26.Options.UseTextOptions = true;
            serializableAppearanceObject27.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject27.Options.UseForeColor = true;
            serializableAppearanceObject27.Options.UseTextOptions = true;
            serializableAppearanceObject28.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject28.Options.UseForeColor = true;
            serializableAppearanceObject28.Options.UseTextOptions = true;
            editorButtonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions2.SvgImage")));
            serializableAppearanceObject29.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject29.Options.UseForeColor = true;
            serializableAppearanceObject29.Options.UseTextOptions = true;
            serializableAppearanceObject30.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject30.Options.UseForeColor = true;
            serializableAppearanceObject30.Options.UseTextOptions = true;
            serializableAppearanceObject31.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject31.Options.UseForeColor = true;
            serializableAppearanceObject31.Options.UseTextOptions = true;
            serializableAppearanceObject32.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject32.Options.UseForeColor = true;
            serializableAppearanceObject32.Options.UseTextOptions = true;
            this.workingCopySourcePathTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "Bild anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "Ordner anzeigen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.workingCopySourcePathTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.workingCopySourcePathTextBox.Properties.NullValuePrompt = null;
            this.workingCopySourcePathTextBox.Properties.ReadOnly = true;
            this.workingCopySourcePathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.workingCopySourcePathTextBox, 4);
            this.workingCopySourcePathTextBox.Size = new System.Drawing.Size(210, 30);
            this.workingCopySourcePathTextBox.TabIndex = 29;
            this.workingCopySourcePathTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.workingCopySourcePathTextBox_ButtonClick);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.workingCopyOutputFileNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.contentCopyOutputFileNameTextEdit);
            this.myNormalTablePanel1.Controls.Add(this.workingCopyFileNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.originalFileNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.workingCopySourcePathTextBox);
            this.myNormalTablePanel1.Controls.Add(this.originalSourcePathTextBox);
            this.myNormalTablePanel1.Controls.Add(this.importedFromPathTextBox);
            this.myNormalTablePanel1.Controls.Add(this.smallFileNameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.smallSourcePathTextBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl6);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl5);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel1.Controls.Add(this.labelControl17);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Controls.Add(this.labelControl16);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(384, 336);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // EditImagePropertiesFileContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditImagePropertiesFileContentControl";
            this.Size = new System.Drawing.Size(384, 336);
            ((System.ComponentModel.ISupportInitialize)(this.smallFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallFileNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentCopyOutputFileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentCopyOutputFileNameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyOutputFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyOutputFileNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalFileNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyFileNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopyFileNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importedFromPathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importedFromPathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalSourcePathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalSourcePathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallSourcePathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallSourcePathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopySourcePathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workingCopySourcePathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null unless designer components are added; Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit smallFileNameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit contentCopyOutputFileNameTextEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit workingCopyOutputFileNameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit originalFileNameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit workingCopyFileNameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit importedFromPathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl17;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit originalSourcePathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit smallSourcePathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl16;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit workingCopySourcePathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
