/*
 * A modal dialog that lets the user pick one file for a layout variant and returns the choice as a
 * relative path in FileUrl. The caller passes the layout, the variant and the starting URL through
 * Initialize before showing the form. On load, the form fills the read-only name box from that URL
 * and refreshes the button states. Browsing only records a source path; clicking OK copies that
 * file into the variant's assets folder and replaces FileUrl, while "no file" clears FileUrl and
 * closes with OK.
 */
using DevExpress.Utils;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Editors.SingleEditors.Logos.Parent_Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using System.IO;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
    public class FileSelectionForm
        : DevExpressXtraFormBase
    {
        #region Fields

        /// <summary>
        /// Full path picked in the browse dialog. It stays null until the user browses, and while
        /// it is null the form resolves the file from FileUrl instead.
        /// </summary>
        string _importFilePath;
        NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout _layout;
        LayoutVariant _variant;

        #endregion

        public FileSelectionForm()
        {
            InitializeComponent();
        }

        #region UpdateUI

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            var  selectedFile = selectedFileFilePath;
            // Both buttons need the resolved file to exist on disk, whether it was newly browsed
            // or found through FileUrl.
            buttonOK.Enabled = buttonOpenExternally.Enabled = selectedFile != null && selectedFile.Exists;
            // OK also requires a newly browsed file, so an existing FileUrl alone cannot be
            // confirmed, only kept by Cancel or cleared by "no file".
            buttonOK.Enabled &= _importFilePath != null;
        }

        #endregion

        #region Controls <-> Item

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            if (string.IsNullOrEmpty(FileUrl))
            {
                fileNameTextEdit.Text = string.Empty;
                return;
            }

            // Only the file name parsed from the relative URL is shown, not its folder.
            string fileName = LayoutStockFile.ParseFileNameFromRelativeFilePath(FileUrl);
            fileNameTextEdit.Text = fileName;
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            if (_importFilePath != null)
            {
                // The target name is taken from the text box, reduced to name plus extension and
                // made a valid file name that may also contain '-', then placed in the variant's
                // assets folder.
                var file = _variant?.AssetsFolderPath.CombineFile(ProducerStringHelper.MakeValidFileName(ZspPathHelper.GetNameWithExtension(fileNameTextEdit.Text), new ValidFileOrFolderNameParameters { AdditionalValidChars = new[] { '-' } }));
                ZspSafeFileOperations.SafeCopyFile(_importFilePath, file?.FullName, true);

                var laf = new LayoutStockFile(file);
                // The caller reads this relative path of the copied file after the dialog closes
                // with OK.
                FileUrl = laf.RelativeFilePath;
            }
        }

        #endregion

        #region Events

        async void FileSelectionForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();
                await InitiallyFillLists();
                await FillItemToControls();
                PerformUpdateUI();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        void FileSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var before = DialogResult;
                // The OK button has already set DialogResult to OK before this handler runs.
                // Resetting it to None keeps the modal dialog open while the await yields.
                // Restoring it afterwards closes the dialog, and if the copy throws, the dialog
                // stays open and the error is reported.
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = before;
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }            
        }

        void buttonNoFile_Click(object sender, EventArgs e)
        {
            // A null FileUrl with an OK result tells the caller to drop the file reference.
            FileUrl = null;
            DialogResult = DialogResult.OK;
        }

        void buttonOpenExternally_Click(object sender, EventArgs e)
        {
            MainHost.Instance.ShellExecute(selectedFileFilePath?.FullName);
        }

        void buttonBrowse_Click(object sender, EventArgs e)
        {
            using var openFileDialog = new OpenFileDialog();
            LogoCopyAndSelectionHelper.InitOpenFileDialog(openFileDialog);

            if (openFileDialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
                return;

            _importFilePath = openFileDialog.FileName;
            LogoCopyAndSelectionHelper.LastImportSourceFolderPath = _variant?.AssetsFolderPath;
            // This name later becomes the target file name in FillControlsToItem.
            fileNameTextEdit.Text = ZspPathHelper.GetFileNameFromFilePath(openFileDialog.FileName);
            PerformUpdateUI();
        }

        #endregion

        #region Other

        public string FileUrl { get; private set; }

        /// <summary>
        /// Resolution order: a newly browsed file comes first. Otherwise the name from FileUrl is
        /// looked up in the variant's assets folder, then in the layout's. For example, if
        /// "logo.png" is missing from the variant folder but present in the layout folder, the
        /// layout's file is returned; if it is in neither, the result is null.
        /// </summary>
        FileInfo selectedFileFilePath
        {
            get
            {
                if (_importFilePath == null)
                {
                    if (FileUrl == null)
                        return null;

                    var afile = _variant?.AssetsFolderPath.CombineFile(LayoutStockFile.ParseFileNameFromRelativeFilePath(FileUrl));
                    if (afile != null && afile.Exists)
                        return afile;

                    var bfile = _layout?.AssetsFolderPath.CombineFile(LayoutStockFile.ParseFileNameFromRelativeFilePath(FileUrl));
                    if (bfile == null || !bfile.Exists)
                        return null;

                    return bfile;
                }
                else
                    return new FileInfo(_importFilePath);
            }
        }

        /// <summary>
        /// This must run before the form loads, because loading reads FileUrl and the folder
        /// lookups use _layout and _variant. A null layout or variant only skips that folder's
        /// lookup.
        /// </summary>
        public void Initialize(NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant, string fileUrl)
        {
            _layout = layout;
            _variant = variant;

            FileUrl = fileUrl;
        }

        #endregion

        #region Visual Studio generated code

        IContainer components;
        MySimpleButton buttonOK;
        MySimpleButton buttonCancel;
        MySimpleButton buttonNoFile;
        MyFormFooterSimpleButton buttonOpenExternally;
        MySimpleButton buttonBrowse;
        MyTextEdit fileNameTextEdit;
        FormBottomPanel formBottomPanel1;
        FormTopHorizontalLine formTopHorizontalLine;
        MyFooterTablePanel tablePanel2;
        MyFormMainContentTablePanel myFormMainContentTablePanel1;

        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton maps Enter to OK and CancelButton maps Escape to cancel. The
        /// open-externally button starts hidden.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectionForm));
            this.buttonOK = new MySimpleButton();
            this.buttonCancel = new MySimpleButton();
            this.buttonNoFile = new MySimpleButton();
            this.buttonOpenExternally = new MyFormFooterSimpleButton();
            this.buttonBrowse = new MySimpleButton();
            this.fileNameTextEdit = new MyTextEdit();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel2 = new MyFooterTablePanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            ((ISupportInitialize)(this.fileNameTextEdit)).BeginInit();
            ((ISupportInitialize)(this.fileNameTextEdit.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonOK, 3);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(199, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonCancel, 4);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(297, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel2.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonNoFile
            // 
            this.buttonNoFile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonNoFile.Appearance.Options.UseFont = true;
            this.buttonNoFile.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNoFile.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonNoFile, 2);
            this.buttonNoFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNoFile.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonNoFile.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNoFile.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNoFile.Location = new System.Drawing.Point(101, 0);
            this.buttonNoFile.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonNoFile.Name = "buttonNoFile";
            this.tablePanel2.SetRow(this.buttonNoFile, 0);
            this.buttonNoFile.Size = new System.Drawing.Size(93, 26);
            this.buttonNoFile.TabIndex = 0;
            this.buttonNoFile.Text = "&KEINE DATEI";
            this.buttonNoFile.WantDrawFocusRectangle = true;
            this.buttonNoFile.Click += new System.EventHandler(this.buttonNoFile_Click);
            // 
            // buttonOpenExternally
            // 
            this.buttonOpenExternally.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonOpenExternally.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonOpenExternally, 0);
            this.buttonOpenExternally.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOpenExternally.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOpenExternally.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonOpenExternally.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOpenExternally.ImageOptions.SvgImage")));
            this.buttonOpenExternally.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOpenExternally.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOpenExternally.Location = new System.Drawing.Point(0, 0);
            this.buttonOpenExternally.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOpenExternally.Name = "buttonOpenExternally";
            this.tablePanel2.SetRow(this.buttonOpenExternally, 0);
            this.buttonOpenExternally.ShowFocusRectangle = DefaultBoolean.False;
            this.buttonOpenExternally.Size = new System.Drawing.Size(26, 26);
            this.buttonOpenExternally.TabIndex = 3;
            this.buttonOpenExternally.TabStop = false;
            this.buttonOpenExternally.ToolTip = "Datei in externer Anwendung öffnen";
            this.buttonOpenExternally.Visible = false;
            this.buttonOpenExternally.Click += new System.EventHandler(this.buttonOpenExternally_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonBrowse.Appearance.Options.UseFont = true;
            this.buttonBrowse.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonBrowse.AppearanceDisabled.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.buttonBrowse, 1);
            this.buttonBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBrowse.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonBrowse.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonBrowse.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonBrowse.Location = new System.Drawing.Point(321, 16);
            this.buttonBrowse.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBrowse.MaximumSize = new System.Drawing.Size(0, 26);
            this.buttonBrowse.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonBrowse.Name = "buttonBrowse";
            this.myFormMainContentTablePanel1.SetRow(this.buttonBrowse, 0);
            this.buttonBrowse.Size = new System.Drawing.Size(83, 26);
            this.buttonBrowse.TabIndex = 0;
            this.buttonBrowse.Text = "WÄHLEN";
            this.buttonBrowse.WantDrawFocusRectangle = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // fileNameTextEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.fileNameTextEdit, 0);
            this.fileNameTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.fileNameTextEdit.Location = new System.Drawing.Point(16, 16);
            this.fileNameTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.fileNameTextEdit.Name = "fileNameTextEdit";
            this.fileNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.fileNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.fileNameTextEdit.Properties.Appearance.Options.UseFont = true;
            this.fileNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.fileNameTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.fileNameTextEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.fileNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.fileNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fileNameTextEdit.Properties.AutoHeight = false;
            this.fileNameTextEdit.Properties.NullValuePrompt = "(Keine Datei ausgewählt)";
            this.fileNameTextEdit.Properties.ReadOnly = true;
            this.fileNameTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myFormMainContentTablePanel1.SetRow(this.fileNameTextEdit, 0);
            this.fileNameTextEdit.Size = new System.Drawing.Size(300, 30);
            this.fileNameTextEdit.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 69);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(420, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.AutoSize = false;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.buttonOpenExternally);
            this.tablePanel2.Controls.Add(this.buttonCancel);
            this.tablePanel2.Controls.Add(this.buttonOK);
            this.tablePanel2.Controls.Add(this.buttonNoFile);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(390, 26);
            this.tablePanel2.TabIndex = 6;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(420, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 83F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.buttonBrowse);
            this.myFormMainContentTablePanel1.Controls.Add(this.fileNameTextEdit);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(420, 68);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // FileSelectionForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 113);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datei auswählen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileSelectionForm_FormClosing);
            this.Load += new System.EventHandler(this.FileSelectionForm_Load);
            ((ISupportInitialize)(this.fileNameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.fileNameTextEdit)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
