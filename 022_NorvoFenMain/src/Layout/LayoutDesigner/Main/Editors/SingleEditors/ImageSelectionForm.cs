/*
 * Runs a modal dialog that lets the user pick one image for a layout variant, preview it, or clear
 * it, and hands the outcome back through ImageUrl and the dialog result. Initialize must run
 * before the form is shown, because loading and file resolution both read the stored layout and
 * variant. Browsing only records an external file path. Nothing is copied until OK, when
 * FillControlsToItem copies that file into the variant's assets folder and swaps ImageUrl for the
 * copy's relative path. In invisible mode the form opens the browser at once and closes with its
 * outcome.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Layouts.Stocks;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Tools;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
    public class ImageSelectionForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Full path of the file picked through browsing, or null until a browse succeeds. A
        /// non-null value is what enables OK and what makes FillControlsToItem copy a file.
        /// </summary>
        private string _importFilePath;
        /// <summary>
        /// When true, the preview is never drawn and Load goes straight into browsing.
        /// </summary>
        private bool _invisibleMode;

        private NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout _layout;
        private LayoutVariant _variant;

        private IContainer components;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonCancel;
        private ImagePreviewUserControl previewControl;
        private MyLabelControl imageDimensionsLabel;
        private MyFormFooterSimpleButton buttonPreviewOptions;
        private MySimpleButton buttonNoImage;
        private MyButtonEdit fileNameTextEdit;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;
        private MyFooterTablePanel tablePanel1;

        public ImageSelectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Input from Initialize and output for the caller. The no-image button sets it to null,
        /// and FillControlsToItem replaces it with the copied file's relative path.
        /// </summary>
        public string ImageUrl { get; private set; }

        /// <summary>
        /// Resolves the file the preview and the external viewer use. A freshly imported file wins.
        /// Otherwise ImageUrl is looked up in the variant's assets folder and then in the layout's.
        /// The result is null if ImageUrl is null or neither candidate exists.
        /// </summary>
        private FileInfo selectedImageFilePath
        {
            get
            {
                if (_importFilePath == null)
                {
                    if (ImageUrl == null)
                    {
                        return null;
                    }

                    // The two lookups parse ImageUrl with different helpers, so each folder is
                    // searched with its own parsing rule.
                    var candidate1 = _variant.AssetsFolderPath.CombineFile(
                        LayoutStockImageHelper.ParseFileNameFromRelativeFilePath(ImageUrl));
                    if (candidate1 != null && candidate1.Exists)
                    {
                        return candidate1;
                    }

                    var candidate2 = _layout.AssetsFolderPath.CombineFile(
                        LayoutStockFile.ParseFileNameFromRelativeFilePath(ImageUrl));
                    if (candidate2 != null && candidate2.Exists)
                    {
                        return candidate2;
                    }

                    return null;
                }

                return new FileInfo(_importFilePath);
            }
        }

        /// <summary>
        /// Only stores its arguments; the dialog reads them later during Load.
        /// </summary>
        public void Initialize(NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout, LayoutVariant variant, string imageUrl, bool invisibleMode)
        {
            _layout = layout;
            _variant = variant;
            ImageUrl = imageUrl;

            _invisibleMode = invisibleMode;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }
            base.DoUpdateUI(information);

            var file = selectedImageFilePath;
            // Preview and OK are first enabled only when the resolved file exists. OK is then
            // narrowed to require a fresh import. So reopening with an existing image enables the
            // preview button but leaves OK disabled until the user browses.
            buttonOK.Enabled =
                buttonPreviewOptions.Enabled = file != null && file.Exists;

            buttonOK.Enabled = buttonOK.Enabled && _importFilePath != null;
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            if (string.IsNullOrEmpty(ImageUrl))
            {
                fileNameTextEdit.Text = null;
            }
            else
            {
                // The text box shows only the file name parsed from the relative URL, not a path.
                var fileName = LayoutStockImageHelper.ParseFileNameFromRelativeFilePath(ImageUrl);
                fileNameTextEdit.Text = fileName;
            }
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            // Without an import, ImageUrl is left exactly as Initialize or the no-image button set
            // it.
            if (_importFilePath != null)
            {
                var folderPath = _variant.AssetsFolderPath;

                // copy file to current layout folder if local file selected
                var fileName = ZspPathHelper.GetNameWithExtension(fileNameTextEdit.Text);
                // The target name comes from the text box, which doBrowse filled with the picked
                // file's name. It is made a valid file name with '-' allowed, and the copy
                // overwrites any same-named file in the variant folder.
                var newFilePath =
                    folderPath.CombineFile(
                        ProducerStringHelper.MakeValidFileName(fileName, new ValidFileOrFolderNameParameters
                        {
                            AdditionalValidChars = new[] { '-' }
                        }));
                ZspSafeFileOperations.SafeCopyFile(_importFilePath, newFilePath, true);
                var image = new LayoutStockImage(newFilePath);
                ImageUrl = image.RelativeFilePath;
            }
        }

        private void updatePreview()
        {
            updatePreview(selectedImageFilePath);
        }

        private void updatePreview(FileInfo imageFilePath)
        {
            // Draws only for an existing file outside invisible mode. Otherwise it hides the size
            // label and preview image and disables the preview button.
            if (!_invisibleMode && imageFilePath != null && imageFilePath.Exists)
            {
                previewControl.ResetError();
                var size = previewControl.DisplayFile(
                    imageFilePath,
                    MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile
                );

                int length = (int)imageFilePath.Length;

                buttonPreviewOptions.Enabled = true;
                // Shows pixel dimensions and file size, for example "800 x 600" followed by the
                // size text from StringHelper.FormatFileSize.
                imageDimensionsLabel.Text = $"{size.Width} x {size.Height}, {StringHelper.FormatFileSize(length)}";

            }
            else
            {
                imageDimensionsLabel.Visible = false;
                buttonPreviewOptions.Enabled = false;
                previewControl.HideImage();
            }
        }

        /// <summary>
        /// Being async void, any exception is caught here and reported instead of escaping the
        /// event. The order matters: controls are filled before PerformUpdateUI and updatePreview
        /// read their state.
        /// </summary>
        private async void ImageSelectionForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                await InitiallyFillLists();
                await FillItemToControls();

                PerformUpdateUI();

                updatePreview();

                if (_invisibleMode)
                {
                    // The browse outcome becomes the dialog result. On OK the file is copied
                    // before the caller reads ImageUrl.
                    DialogResult = doBrowse() ? DialogResult.OK : DialogResult.Cancel;
                    if (DialogResult == DialogResult.OK)
                    {
                        await FillControlsToItem();
                    }
                }
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }


        private void ImageSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // buttonOK carries DialogResult.OK, so the click has already set the form's
                // result. Resetting it to None keeps the dialog open while the copy is awaited,
                // and restoring it closes the dialog. If the copy throws, the result stays None
                // and the dialog remains open.
                var before = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = before;
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        private void buttonNoImage_Click(object sender, EventArgs e)
        {
            // Reports "no image" as a successful outcome with a null ImageUrl. No copy runs.
            ImageUrl = null;
            DialogResult = DialogResult.OK;
        }

        private void openImageInExternalPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The button is enabled only when the resolved file exists, so a path is available
            // here.
            MainHost.Instance.ShellExecute(selectedImageFilePath.FullName);
        }

        /// <summary>
        /// Also fires when doBrowse sets the text, so the preview and button state follow every new
        /// pick.
        /// </summary>
        private void fileNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            updatePreview();
            PerformUpdateUI();
        }

        /// <summary>
        /// Asks for one file from the generic selector with auto-import off. It returns true only
        /// when the user confirms, after storing the picked path.
        /// </summary>
        private bool doBrowse()
        {
            using (var imageSelectionForm = new GenericImageSelectionForm())
            {
                imageSelectionForm.Initialize(
                    LogoCopyAndSelectionHelper.InitOpenFileDialog(new GenericImageSelectionParameters
                    {
                        FirstTab = GenericImageSelectionTab.Computer,
                        VisibleTabs = GenericImageSelectionTab.All,
                        MultiSelect = false,
                        AutoImportAsNewAssets = false,
                        AllowAssetOidReturnValue = true,
                        AllowSvg = MainHost.Instance.Project.GetLayout(false).Configuration.AllowSvg,
                    })
                );
                if (imageSelectionForm.ShowDialog(_invisibleMode
                        ? FindForm()
                        : this) == DialogResult.OK)
                {
                    var data = imageSelectionForm.GetResult();
                    _importFilePath = data.Result.SelectedFilePath.FullName;
                    // Records the variant's assets folder as the helper's last import source
                    // folder.
                    LogoCopyAndSelectionHelper.LastImportSourceFolderPath = _variant.AssetsFolderPath;
                    // Setting the text raises EditValueChanged, which refreshes the preview.
                    fileNameTextEdit.Text = data.Result.SelectedFilePath.Name;
                    PerformUpdateUI();

                    return true;
                }

                return false;

            }
        }

        private void fileNameTextEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The return value matters only in invisible mode. Here a cancelled browse leaves all
            // state unchanged.
            doBrowse();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The file-name editor is read-only, so its glyph button is the only way to change it. OK
        /// and Cancel are the form's Accept and Cancel buttons, and the preview button starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSelectionForm));
            var editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            var serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            buttonOK = new MySimpleButton();
            buttonCancel = new MySimpleButton();
            previewControl = new ImagePreviewUserControl();
            imageDimensionsLabel = new MyLabelControl();
            buttonPreviewOptions = new MyFormFooterSimpleButton();
            buttonNoImage = new MySimpleButton();
            fileNameTextEdit = new MyButtonEdit();
            formBottomPanel1 = new FormBottomPanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            tablePanel1 = new MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)fileNameTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fileNameTextEdit.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 3);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(263, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 4);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(361, 0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(87, 19);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // previewControl
            // 
            previewControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            previewControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            previewControl.Appearance.Options.UseFont = true;
            previewControl.Appearance.Options.UseForeColor = true;
            previewControl.AutoScrollPositionX = 0;
            previewControl.AutoScrollPositionY = 0;
            previewControl.BitmapImage = null;
            myFormMainContentTablePanel1.SetColumn(previewControl, 0);
            previewControl.Dock = DockStyle.Fill;
            previewControl.Location = new System.Drawing.Point(16, 53);
            previewControl.Name = "previewControl";
            myFormMainContentTablePanel1.SetRow(previewControl, 1);
            previewControl.Size = new System.Drawing.Size(452, 248);
            previewControl.SvgImage = null;
            previewControl.TabIndex = 1;
            // 
            // imageDimensionsLabel
            // 
            imageDimensionsLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            imageDimensionsLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            imageDimensionsLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            imageDimensionsLabel.Appearance.Options.UseFont = true;
            imageDimensionsLabel.Appearance.Options.UseForeColor = true;
            tablePanel1.SetColumn(imageDimensionsLabel, 1);
            imageDimensionsLabel.IsGrayed = false;
            imageDimensionsLabel.Location = new System.Drawing.Point(31, 4);
            imageDimensionsLabel.Name = "imageDimensionsLabel";
            tablePanel1.SetRow(imageDimensionsLabel, 0);
            imageDimensionsLabel.Size = new System.Drawing.Size(111, 17);
            imageDimensionsLabel.TabIndex = 4;
            imageDimensionsLabel.Text = "<size information>";
            imageDimensionsLabel.Visible = false;
            // 
            // buttonPreviewOptions
            // 
            buttonPreviewOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonPreviewOptions.Appearance.Options.UseFont = true;
            tablePanel1.SetColumn(buttonPreviewOptions, 0);
            buttonPreviewOptions.Dock = DockStyle.Fill;
            buttonPreviewOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonPreviewOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            buttonPreviewOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonPreviewOptions.ImageOptions.SvgImage");
            buttonPreviewOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonPreviewOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonPreviewOptions.Location = new System.Drawing.Point(0, 0);
            buttonPreviewOptions.Margin = new Padding(0, 0, 5, 0);
            buttonPreviewOptions.Name = "buttonPreviewOptions";
            tablePanel1.SetRow(buttonPreviewOptions, 0);
            buttonPreviewOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonPreviewOptions.Size = new System.Drawing.Size(26, 26);
            buttonPreviewOptions.TabIndex = 3;
            buttonPreviewOptions.TabStop = false;
            buttonPreviewOptions.Visible = false;
            buttonPreviewOptions.Click += openImageInExternalPreviewToolStripMenuItem_Click;
            // 
            // buttonNoImage
            // 
            buttonNoImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonNoImage.Appearance.Options.UseFont = true;
            buttonNoImage.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonNoImage.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonNoImage, 2);
            buttonNoImage.Dock = DockStyle.Fill;
            buttonNoImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNoImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNoImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonNoImage.Location = new System.Drawing.Point(165, 0);
            buttonNoImage.Margin = new Padding(0, 0, 5, 0);
            buttonNoImage.Name = "buttonNoImage";
            tablePanel1.SetRow(buttonNoImage, 0);
            buttonNoImage.Size = new System.Drawing.Size(93, 26);
            buttonNoImage.TabIndex = 0;
            buttonNoImage.Text = "&KEIN BILD";
            buttonNoImage.WantDrawFocusRectangle = true;
            buttonNoImage.Click += buttonNoImage_Click;
            // 
            // fileNameTextEdit
            // 
            myFormMainContentTablePanel1.SetColumn(fileNameTextEdit, 0);
            fileNameTextEdit.Dock = DockStyle.Top;
            fileNameTextEdit.Location = new System.Drawing.Point(16, 16);
            fileNameTextEdit.Name = "fileNameTextEdit";
            fileNameTextEdit.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            fileNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            fileNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            fileNameTextEdit.Properties.Appearance.Options.UseFont = true;
            fileNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            fileNameTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            fileNameTextEdit.Properties.Appearance.TextOptions.Trimming = Trimming.EllipsisPath;
            fileNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            fileNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            fileNameTextEdit.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions1.SvgImage");
            serializableAppearanceObject18.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject18.Options.UseForeColor = true;
            serializableAppearanceObject18.Options.UseTextOptions = true;
            serializableAppearanceObject19.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject19.Options.UseForeColor = true;
            serializableAppearanceObject19.Options.UseTextOptions = true;
            serializableAppearanceObject20.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject20.Options.UseForeColor = true;
            serializableAppearanceObject20.Options.UseTextOptions = true;
            serializableAppearanceObject21.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject21.Options.UseForeColor = true;
            serializableAppearanceObject21.Options.UseTextOptions = true;
            fileNameTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, serializableAppearanceObject21, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
            fileNameTextEdit.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            fileNameTextEdit.Properties.NullValuePrompt = "(Kein Bild ausgewählt)";
            fileNameTextEdit.Properties.ReadOnly = true;
            fileNameTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            fileNameTextEdit.Properties.ButtonClick += fileNameTextEdit_Properties_ButtonClick;
            myFormMainContentTablePanel1.SetRow(fileNameTextEdit, 0);
            fileNameTextEdit.Size = new System.Drawing.Size(452, 30);
            fileNameTextEdit.TabIndex = 2;
            fileNameTextEdit.EditValueChanged += fileNameTextEdit_EditValueChanged;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 318);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(484, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(484, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Controls.Add(fileNameTextEdit);
            myFormMainContentTablePanel1.Controls.Add(previewControl);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new System.Drawing.Size(484, 317);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 93F) });
            tablePanel1.Controls.Add(buttonPreviewOptions);
            tablePanel1.Controls.Add(imageDimensionsLabel);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Controls.Add(buttonNoImage);
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(454, 26);
            tablePanel1.TabIndex = 5;
            // 
            // ImageSelectionForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(484, 362);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(486, 390);
            Name = "ImageSelectionForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bild auswählen";
            FormClosing += ImageSelectionForm_FormClosing;
            Load += ImageSelectionForm_Load;
            ((System.ComponentModel.ISupportInitialize)fileNameTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)fileNameTextEdit).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
