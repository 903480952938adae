namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
    public partial class CssBackgroundImageSelectSimpleUserControlContentControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.Main.Html.WebView2Simple.SimpleWebView2Browser previewControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl imageNameControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDeleteImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonSelectImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonEditImage;
        private System.Windows.Forms.Timer changedTimer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit fixCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit repeatXCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit repeatYCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelPosition;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonTopLeft;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonTop;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonTopRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonLeft;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonCenterMiddle;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonBottomLeft;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonBottom;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton buttonBottomRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl dummySizeLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit sizeComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl8;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit sizeYUnitComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit sizeYSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit sizeXSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit sizeXUnitComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl7;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit positionXValueSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit positionYValueSpinEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit positionXUnitComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit positionYUnitComboBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CssBackgroundImageSelectSimpleUserControlContentControl));
            this.previewControl = new NorvoFen.Main.Html.WebView2Simple.SimpleWebView2Browser();
            this.imageNameControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.buttonDeleteImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonSelectImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonEditImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.changedTimer = new System.Windows.Forms.Timer(this.components);
            this.CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.fixCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.repeatXCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.repeatYCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.labelPosition = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.buttonTopLeft = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonTop = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonTopRight = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonLeft = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonCenterMiddle = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonRight = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonBottomLeft = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonBottom = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.buttonBottomRight = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialogCheck.MyInDialogCheckButton();
            this.myNormalTablePanel4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.dummySizeLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.sizeComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myLabelControl8 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.sizeYUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.sizeYSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.sizeXSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.sizeXUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myLabelControl7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.positionXValueSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.positionYValueSpinEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.positionXUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.positionYUnitComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.previewControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel6)).BeginInit();
            this.myNormalTablePanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel5)).BeginInit();
            this.myNormalTablePanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).BeginInit();
            this.myNormalTablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).BeginInit();
            this.myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYUnitComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewControl
            // 
            this.myNormalTablePanel1.SetColumn(this.previewControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.previewControl, 4);
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.previewControl.IsFormMainWindow = false;
            this.previewControl.Location = new System.Drawing.Point(0, 0);
            this.previewControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.previewControl.Name = "previewControl";
            this.previewControl.Padding = new System.Windows.Forms.Padding(1);
            this.myNormalTablePanel1.SetRow(this.previewControl, 0);
            this.previewControl.Size = new System.Drawing.Size(314, 253);
            this.previewControl.TabIndex = 30;
            // 
            // imageNameControl
            // 
            this.imageNameControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.imageNameControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.imageNameControl.Appearance.Options.UseFont = true;
            this.imageNameControl.Appearance.Options.UseForeColor = true;
            this.imageNameControl.Appearance.Options.UseTextOptions = true;
            this.imageNameControl.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.imageNameControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.myNormalTablePanel1.SetColumn(this.imageNameControl, 3);
            this.imageNameControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.imageNameControl.IsGrayed = true;
            this.imageNameControl.Location = new System.Drawing.Point(93, 259);
            this.imageNameControl.Margin = new System.Windows.Forms.Padding(0);
            this.imageNameControl.Name = "imageNameControl";
            this.myNormalTablePanel1.SetRow(this.imageNameControl, 1);
            this.imageNameControl.Size = new System.Drawing.Size(221, 26);
            this.imageNameControl.TabIndex = 34;
            this.imageNameControl.Text = "<NAME>";
            // 
            // buttonDeleteImage
            // 
            this.buttonDeleteImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonDeleteImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonDeleteImage, 2);
            this.buttonDeleteImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDeleteImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonDeleteImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDeleteImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDeleteImage.ImageOptions.SvgImage")));
            this.buttonDeleteImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonDeleteImage.Location = new System.Drawing.Point(62, 259);
            this.buttonDeleteImage.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonDeleteImage.Name = "buttonDeleteImage";
            this.myNormalTablePanel1.SetRow(this.buttonDeleteImage, 1);
            this.buttonDeleteImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonDeleteImage.Size = new System.Drawing.Size(27, 26);
            this.buttonDeleteImage.TabIndex = 33;
            this.buttonDeleteImage.TabStop = false;
            this.buttonDeleteImage.ToolTip = "Kein Bild";
            this.buttonDeleteImage.Click += new System.EventHandler(this.buttonDeleteImage_Click);
            // 
            // buttonSelectImage
            // 
            this.buttonSelectImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonSelectImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonSelectImage, 1);
            this.buttonSelectImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSelectImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonSelectImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonSelectImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSelectImage.ImageOptions.SvgImage")));
            this.buttonSelectImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonSelectImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonSelectImage.Location = new System.Drawing.Point(31, 259);
            this.buttonSelectImage.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonSelectImage.Name = "buttonSelectImage";
            this.myNormalTablePanel1.SetRow(this.buttonSelectImage, 1);
            this.buttonSelectImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonSelectImage.Size = new System.Drawing.Size(27, 26);
            this.buttonSelectImage.TabIndex = 32;
            this.buttonSelectImage.TabStop = false;
            this.buttonSelectImage.ToolTip = "Bild auswählen";
            this.buttonSelectImage.Click += new System.EventHandler(this.buttonSelectImage_Click);
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonEditImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonEditImage, 0);
            this.buttonEditImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEditImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonEditImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEditImage.ImageOptions.SvgImage")));
            this.buttonEditImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEditImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEditImage.Location = new System.Drawing.Point(0, 259);
            this.buttonEditImage.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonEditImage.Name = "buttonEditImage";
            this.myNormalTablePanel1.SetRow(this.buttonEditImage, 1);
            this.buttonEditImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonEditImage.Size = new System.Drawing.Size(27, 26);
            this.buttonEditImage.TabIndex = 31;
            this.buttonEditImage.TabStop = false;
            this.buttonEditImage.ToolTip = "Bearbeiten";
            this.buttonEditImage.Click += new System.EventHandler(this.buttonEditImage_Click);
            // 
            // changedTimer
            // 
            this.changedTimer.Interval = 200;
            this.changedTimer.Tick += new System.EventHandler(this.changedTimer_Tick);
            // 
            // CmdOK
            // 
            this.CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdOK.Appearance.Options.UseFont = true;
            this.CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.CmdOK, 2);
            this.CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdOK.Location = new System.Drawing.Point(568, 305);
            this.CmdOK.Margin = new System.Windows.Forms.Padding(0);
            this.CmdOK.MinimumSize = new System.Drawing.Size(83, 26);
            this.CmdOK.Name = "CmdOK";
            this.mainTablePanel.SetRow(this.CmdOK, 2);
            this.CmdOK.Size = new System.Drawing.Size(83, 26);
            this.CmdOK.TabIndex = 56;
            this.CmdOK.Text = "OK";
            this.CmdOK.WantDrawFocusRectangle = true;
            this.CmdOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            this.mainTablePanel.Controls.Add(this.myNormalTablePanel6);
            this.mainTablePanel.Controls.Add(this.myNormalTablePanel1);
            this.mainTablePanel.Controls.Add(this.CmdOK);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 0);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.mainTablePanel.Size = new System.Drawing.Size(651, 331);
            this.mainTablePanel.TabIndex = 57;
            // 
            // myNormalTablePanel6
            // 
            this.myNormalTablePanel6.AutoSize = false;
            this.myNormalTablePanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.myNormalTablePanel6, 2);
            this.myNormalTablePanel6.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel5);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel2);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel4);
            this.myNormalTablePanel6.Controls.Add(this.myNormalTablePanel3);
            this.myNormalTablePanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel6.Location = new System.Drawing.Point(334, 0);
            this.myNormalTablePanel6.Name = "myNormalTablePanel6";
            this.mainTablePanel.SetRow(this.myNormalTablePanel6, 0);
            this.myNormalTablePanel6.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.Size = new System.Drawing.Size(317, 285);
            this.myNormalTablePanel6.TabIndex = 58;
            // 
            // myNormalTablePanel5
            // 
            this.myNormalTablePanel5.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel5, 0);
            this.myNormalTablePanel5.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.SetColumnSpan(this.myNormalTablePanel5, 2);
            this.myNormalTablePanel5.Controls.Add(this.fixCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.repeatXCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.repeatYCheckEdit);
            this.myNormalTablePanel5.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel5.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel5.Location = new System.Drawing.Point(0, 230);
            this.myNormalTablePanel5.Name = "myNormalTablePanel5";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel5, 4);
            this.myNormalTablePanel5.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel5.Size = new System.Drawing.Size(242, 40);
            this.myNormalTablePanel5.TabIndex = 31;
            // 
            // fixCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.fixCheckEdit, 1);
            this.fixCheckEdit.Location = new System.Drawing.Point(84, 23);
            this.fixCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.fixCheckEdit.Name = "fixCheckEdit";
            this.fixCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.fixCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.fixCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.fixCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.fixCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.fixCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fixCheckEdit.Properties.AutoWidth = true;
            this.fixCheckEdit.Properties.Caption = "Fix";
            this.myNormalTablePanel5.SetRow(this.fixCheckEdit, 1);
            this.fixCheckEdit.Size = new System.Drawing.Size(39, 17);
            this.fixCheckEdit.TabIndex = 4;
            this.fixCheckEdit.CheckedChanged += new System.EventHandler(this.fixCheckEdit_CheckedChanged);
            // 
            // repeatXCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.repeatXCheckEdit, 1);
            this.repeatXCheckEdit.Location = new System.Drawing.Point(84, 0);
            this.repeatXCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.repeatXCheckEdit.Name = "repeatXCheckEdit";
            this.repeatXCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.repeatXCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.repeatXCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatXCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.repeatXCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatXCheckEdit.Properties.AutoWidth = true;
            this.repeatXCheckEdit.Properties.Caption = "Horizontal";
            this.myNormalTablePanel5.SetRow(this.repeatXCheckEdit, 0);
            this.repeatXCheckEdit.Size = new System.Drawing.Size(84, 17);
            this.repeatXCheckEdit.TabIndex = 1;
            this.repeatXCheckEdit.CheckedChanged += new System.EventHandler(this.repeatXCheckEdit_CheckedChanged);
            // 
            // repeatYCheckEdit
            // 
            this.myNormalTablePanel5.SetColumn(this.repeatYCheckEdit, 2);
            this.repeatYCheckEdit.Location = new System.Drawing.Point(175, 0);
            this.repeatYCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.repeatYCheckEdit.Name = "repeatYCheckEdit";
            this.repeatYCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.repeatYCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.repeatYCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.repeatYCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.repeatYCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.repeatYCheckEdit.Properties.AutoWidth = true;
            this.repeatYCheckEdit.Properties.Caption = "Vertikal";
            this.myNormalTablePanel5.SetRow(this.repeatYCheckEdit, 0);
            this.repeatYCheckEdit.Size = new System.Drawing.Size(67, 17);
            this.repeatYCheckEdit.TabIndex = 2;
            this.repeatYCheckEdit.CheckedChanged += new System.EventHandler(this.repeatYCheckEdit_CheckedChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel5.SetColumn(this.myLabelControl2, 0);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(0, 23);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel5.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(39, 17);
            this.myLabelControl2.TabIndex = 3;
            this.myLabelControl2.Text = "Attach:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel5.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel5.SetRow(this.myLabelControl1, 0);
            this.myLabelControl1.Size = new System.Drawing.Size(77, 17);
            this.myLabelControl1.TabIndex = 0;
            this.myLabelControl1.Text = "Wiederholen:";
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Controls.Add(this.labelPosition);
            this.myNormalTablePanel2.Controls.Add(this.buttonTopLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonTop);
            this.myNormalTablePanel2.Controls.Add(this.buttonTopRight);
            this.myNormalTablePanel2.Controls.Add(this.buttonLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonCenterMiddle);
            this.myNormalTablePanel2.Controls.Add(this.buttonRight);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottomLeft);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottom);
            this.myNormalTablePanel2.Controls.Add(this.buttonBottomRight);
            this.myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(144, 88);
            this.myNormalTablePanel2.TabIndex = 12;
            // 
            // labelPosition
            // 
            this.labelPosition.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelPosition.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelPosition.Appearance.Options.UseFont = true;
            this.labelPosition.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.labelPosition, 0);
            this.labelPosition.IsGrayed = false;
            this.labelPosition.Location = new System.Drawing.Point(0, 7);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.labelPosition.Name = "labelPosition";
            this.myNormalTablePanel2.SetRow(this.labelPosition, 0);
            this.labelPosition.Size = new System.Drawing.Size(49, 17);
            this.labelPosition.TabIndex = 9;
            this.labelPosition.Text = "Position:";
            // 
            // buttonTopLeft
            // 
            this.buttonTopLeft.AllowFocus = false;
            this.buttonTopLeft.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonTopLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTopLeft, 1);
            this.buttonTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTopLeft.GroupIndex = 1;
            this.buttonTopLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTopLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTopLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTopLeft.ImageOptions.SvgImage")));
            this.buttonTopLeft.Location = new System.Drawing.Point(56, 0);
            this.buttonTopLeft.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.buttonTopLeft.Name = "buttonTopLeft";
            this.myNormalTablePanel2.SetRow(this.buttonTopLeft, 0);
            this.buttonTopLeft.Size = new System.Drawing.Size(27, 27);
            this.buttonTopLeft.TabIndex = 10;
            this.buttonTopLeft.TabStop = false;
            this.buttonTopLeft.Tag = "0|0";
            this.buttonTopLeft.WantDrawFocusRectangle = false;
            this.buttonTopLeft.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonTop
            // 
            this.buttonTop.AllowFocus = false;
            this.buttonTop.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonTop.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTop, 2);
            this.buttonTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTop.GroupIndex = 1;
            this.buttonTop.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTop.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTop.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTop.ImageOptions.SvgImage")));
            this.buttonTop.Location = new System.Drawing.Point(87, 0);
            this.buttonTop.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.buttonTop.Name = "buttonTop";
            this.myNormalTablePanel2.SetRow(this.buttonTop, 0);
            this.buttonTop.Size = new System.Drawing.Size(27, 27);
            this.buttonTop.TabIndex = 11;
            this.buttonTop.TabStop = false;
            this.buttonTop.Tag = "50|0";
            this.buttonTop.WantDrawFocusRectangle = false;
            this.buttonTop.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonTopRight
            // 
            this.buttonTopRight.AllowFocus = false;
            this.buttonTopRight.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonTopRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonTopRight, 3);
            this.buttonTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTopRight.GroupIndex = 1;
            this.buttonTopRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonTopRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonTopRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonTopRight.ImageOptions.SvgImage")));
            this.buttonTopRight.Location = new System.Drawing.Point(118, 0);
            this.buttonTopRight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonTopRight.Name = "buttonTopRight";
            this.myNormalTablePanel2.SetRow(this.buttonTopRight, 0);
            this.buttonTopRight.Size = new System.Drawing.Size(26, 27);
            this.buttonTopRight.TabIndex = 12;
            this.buttonTopRight.TabStop = false;
            this.buttonTopRight.Tag = "100|0";
            this.buttonTopRight.WantDrawFocusRectangle = false;
            this.buttonTopRight.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.AllowFocus = false;
            this.buttonLeft.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonLeft, 1);
            this.buttonLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLeft.GroupIndex = 1;
            this.buttonLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonLeft.ImageOptions.SvgImage")));
            this.buttonLeft.Location = new System.Drawing.Point(56, 31);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.buttonLeft.Name = "buttonLeft";
            this.myNormalTablePanel2.SetRow(this.buttonLeft, 1);
            this.buttonLeft.Size = new System.Drawing.Size(27, 27);
            this.buttonLeft.TabIndex = 13;
            this.buttonLeft.TabStop = false;
            this.buttonLeft.Tag = "0|50";
            this.buttonLeft.WantDrawFocusRectangle = false;
            this.buttonLeft.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonCenterMiddle
            // 
            this.buttonCenterMiddle.AllowFocus = false;
            this.buttonCenterMiddle.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonCenterMiddle.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonCenterMiddle, 2);
            this.buttonCenterMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCenterMiddle.GroupIndex = 1;
            this.buttonCenterMiddle.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCenterMiddle.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCenterMiddle.Location = new System.Drawing.Point(87, 31);
            this.buttonCenterMiddle.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.buttonCenterMiddle.Name = "buttonCenterMiddle";
            this.myNormalTablePanel2.SetRow(this.buttonCenterMiddle, 1);
            this.buttonCenterMiddle.Size = new System.Drawing.Size(27, 27);
            this.buttonCenterMiddle.TabIndex = 14;
            this.buttonCenterMiddle.TabStop = false;
            this.buttonCenterMiddle.Tag = "50|50";
            this.buttonCenterMiddle.Text = "·";
            this.buttonCenterMiddle.WantDrawFocusRectangle = false;
            this.buttonCenterMiddle.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonRight
            // 
            this.buttonRight.AllowFocus = false;
            this.buttonRight.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonRight, 3);
            this.buttonRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRight.GroupIndex = 1;
            this.buttonRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRight.ImageOptions.SvgImage")));
            this.buttonRight.Location = new System.Drawing.Point(118, 31);
            this.buttonRight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonRight.Name = "buttonRight";
            this.myNormalTablePanel2.SetRow(this.buttonRight, 1);
            this.buttonRight.Size = new System.Drawing.Size(26, 27);
            this.buttonRight.TabIndex = 15;
            this.buttonRight.TabStop = false;
            this.buttonRight.Tag = "100|50";
            this.buttonRight.WantDrawFocusRectangle = false;
            this.buttonRight.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonBottomLeft
            // 
            this.buttonBottomLeft.AllowFocus = false;
            this.buttonBottomLeft.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonBottomLeft.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottomLeft, 1);
            this.buttonBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBottomLeft.GroupIndex = 1;
            this.buttonBottomLeft.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottomLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottomLeft.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottomLeft.ImageOptions.SvgImage")));
            this.buttonBottomLeft.Location = new System.Drawing.Point(56, 62);
            this.buttonBottomLeft.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonBottomLeft.Name = "buttonBottomLeft";
            this.myNormalTablePanel2.SetRow(this.buttonBottomLeft, 2);
            this.buttonBottomLeft.Size = new System.Drawing.Size(27, 26);
            this.buttonBottomLeft.TabIndex = 16;
            this.buttonBottomLeft.TabStop = false;
            this.buttonBottomLeft.Tag = "0|100";
            this.buttonBottomLeft.WantDrawFocusRectangle = false;
            this.buttonBottomLeft.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonBottom
            // 
            this.buttonBottom.AllowFocus = false;
            this.buttonBottom.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonBottom.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottom, 2);
            this.buttonBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBottom.GroupIndex = 1;
            this.buttonBottom.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottom.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottom.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottom.ImageOptions.SvgImage")));
            this.buttonBottom.Location = new System.Drawing.Point(87, 62);
            this.buttonBottom.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.buttonBottom.Name = "buttonBottom";
            this.myNormalTablePanel2.SetRow(this.buttonBottom, 2);
            this.buttonBottom.Size = new System.Drawing.Size(27, 26);
            this.buttonBottom.TabIndex = 17;
            this.buttonBottom.TabStop = false;
            this.buttonBottom.Tag = "50|100";
            this.buttonBottom.WantDrawFocusRectangle = false;
            this.buttonBottom.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // buttonBottomRight
            // 
            this.buttonBottomRight.AllowFocus = false;
            this.buttonBottomRight.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonBottomRight.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonBottomRight, 3);
            this.buttonBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBottomRight.GroupIndex = 1;
            this.buttonBottomRight.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonBottomRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBottomRight.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonBottomRight.ImageOptions.SvgImage")));
            this.buttonBottomRight.Location = new System.Drawing.Point(118, 62);
            this.buttonBottomRight.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBottomRight.Name = "buttonBottomRight";
            this.myNormalTablePanel2.SetRow(this.buttonBottomRight, 2);
            this.buttonBottomRight.Size = new System.Drawing.Size(26, 26);
            this.buttonBottomRight.TabIndex = 18;
            this.buttonBottomRight.TabStop = false;
            this.buttonBottomRight.Tag = "100|100";
            this.buttonBottomRight.WantDrawFocusRectangle = false;
            this.buttonBottomRight.Click += new System.EventHandler(this.buttonPosition_Click);
            // 
            // myNormalTablePanel4
            // 
            this.myNormalTablePanel4.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel4, 0);
            this.myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel6.SetColumnSpan(this.myNormalTablePanel4, 2);
            this.myNormalTablePanel4.Controls.Add(this.dummySizeLabel);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl3);
            this.myNormalTablePanel4.Controls.Add(this.sizeComboBox);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl8);
            this.myNormalTablePanel4.Controls.Add(this.sizeYUnitComboBox);
            this.myNormalTablePanel4.Controls.Add(this.sizeYSpinEdit);
            this.myNormalTablePanel4.Controls.Add(this.sizeXSpinEdit);
            this.myNormalTablePanel4.Controls.Add(this.sizeXUnitComboBox);
            this.myNormalTablePanel4.Controls.Add(this.myLabelControl7);
            this.myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel4.Location = new System.Drawing.Point(0, 108);
            this.myNormalTablePanel4.Name = "myNormalTablePanel4";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel4, 2);
            this.myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel4.Size = new System.Drawing.Size(317, 102);
            this.myNormalTablePanel4.TabIndex = 30;
            // 
            // dummySizeLabel
            // 
            this.dummySizeLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dummySizeLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.dummySizeLabel.Appearance.Options.UseFont = true;
            this.dummySizeLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.dummySizeLabel, 0);
            this.dummySizeLabel.IsGrayed = false;
            this.dummySizeLabel.Location = new System.Drawing.Point(0, 42);
            this.dummySizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.dummySizeLabel.Name = "dummySizeLabel";
            this.myNormalTablePanel4.SetRow(this.dummySizeLabel, 1);
            this.dummySizeLabel.Size = new System.Drawing.Size(49, 17);
            this.dummySizeLabel.TabIndex = 9;
            this.dummySizeLabel.Tag = "Nur für die Größe der Spalte da";
            this.dummySizeLabel.Text = "Position:";
            this.dummySizeLabel.Visible = false;
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 6);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl3.Name = "myLabelControl3";
            this.myNormalTablePanel4.SetRow(this.myLabelControl3, 0);
            this.myLabelControl3.Size = new System.Drawing.Size(39, 17);
            this.myLabelControl3.TabIndex = 25;
            this.myLabelControl3.Text = "Größe:";
            // 
            // sizeComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeComboBox, 1);
            this.myNormalTablePanel4.SetColumnSpan(this.sizeComboBox, 2);
            this.sizeComboBox.DisplayMember = null;
            this.sizeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeComboBox.Location = new System.Drawing.Point(56, 0);
            this.sizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.sizeComboBox.MaxWidth = 16384;
            this.sizeComboBox.MinWidth = 139;
            this.sizeComboBox.Name = "sizeComboBox";
            this.sizeComboBox.Properties.AllowFocused = false;
            this.sizeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.sizeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.sizeComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.sizeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeComboBox.Properties.AutoHeight = false;
            this.sizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeComboBox.Properties.DropDownRows = 20;
            this.sizeComboBox.Properties.Items.AddRange(new object[] {
            "cover",
            "contain",
            "size"});
            this.sizeComboBox.Properties.NullValuePrompt = null;
            this.sizeComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.sizeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeComboBox, 0);
            this.sizeComboBox.Size = new System.Drawing.Size(143, 30);
            this.sizeComboBox.TabIndex = 26;
            this.sizeComboBox.SelectedIndexChanged += new System.EventHandler(this.sizeComboBox_SelectedIndexChanged);
            // 
            // myLabelControl8
            // 
            this.myLabelControl8.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl8.Appearance.Options.UseFont = true;
            this.myLabelControl8.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl8, 3);
            this.myLabelControl8.Dock = System.Windows.Forms.DockStyle.Left;
            this.myLabelControl8.IsGrayed = false;
            this.myLabelControl8.Location = new System.Drawing.Point(206, 72);
            this.myLabelControl8.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl8.Name = "myLabelControl8";
            this.myNormalTablePanel4.SetRow(this.myLabelControl8, 2);
            this.myLabelControl8.Size = new System.Drawing.Size(7, 30);
            this.myLabelControl8.TabIndex = 5;
            this.myLabelControl8.Text = "Y";
            // 
            // sizeYUnitComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeYUnitComboBox, 2);
            this.sizeYUnitComboBox.DisplayMember = null;
            this.sizeYUnitComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeYUnitComboBox.Location = new System.Drawing.Point(129, 72);
            this.sizeYUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.sizeYUnitComboBox.MaxWidth = 16384;
            this.sizeYUnitComboBox.MinWidth = 70;
            this.sizeYUnitComboBox.Name = "sizeYUnitComboBox";
            this.sizeYUnitComboBox.Properties.AllowFocused = false;
            this.sizeYUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.sizeYUnitComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.sizeYUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeYUnitComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeYUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYUnitComboBox.Properties.AutoHeight = false;
            this.sizeYUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeYUnitComboBox.Properties.DropDownRows = 20;
            this.sizeYUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em",
            "auto"});
            this.sizeYUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeYUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.sizeYUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeYUnitComboBox, 2);
            this.sizeYUnitComboBox.Size = new System.Drawing.Size(70, 30);
            this.sizeYUnitComboBox.TabIndex = 4;
            this.sizeYUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.sizeYUnitComboBox_SelectedIndexChanged);
            // 
            // sizeYSpinEdit
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeYSpinEdit, 1);
            this.sizeYSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeYSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sizeYSpinEdit.Location = new System.Drawing.Point(56, 72);
            this.sizeYSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.sizeYSpinEdit.MaxWidth = 0;
            this.sizeYSpinEdit.MinWidth = 70;
            this.sizeYSpinEdit.Name = "sizeYSpinEdit";
            this.sizeYSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.sizeYSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.sizeYSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeYSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.sizeYSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeYSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeYSpinEdit.Properties.AutoHeight = false;
            this.sizeYSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeYSpinEdit.Properties.MaskSettings.Set("mask", "f2");
            this.sizeYSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sizeYSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel4.SetRow(this.sizeYSpinEdit, 2);
            this.sizeYSpinEdit.Size = new System.Drawing.Size(70, 30);
            this.sizeYSpinEdit.TabIndex = 3;
            this.sizeYSpinEdit.EditValueChanged += new System.EventHandler(this.sizeYSpinEdit_EditValueChanged);
            // 
            // sizeXSpinEdit
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeXSpinEdit, 1);
            this.sizeXSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeXSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sizeXSpinEdit.Location = new System.Drawing.Point(56, 36);
            this.sizeXSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.sizeXSpinEdit.MaxWidth = 0;
            this.sizeXSpinEdit.MinWidth = 70;
            this.sizeXSpinEdit.Name = "sizeXSpinEdit";
            this.sizeXSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.sizeXSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.sizeXSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.sizeXSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.sizeXSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeXSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXSpinEdit.Properties.AutoHeight = false;
            this.sizeXSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeXSpinEdit.Properties.MaskSettings.Set("mask", "f2");
            this.sizeXSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sizeXSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel4.SetRow(this.sizeXSpinEdit, 1);
            this.sizeXSpinEdit.Size = new System.Drawing.Size(70, 30);
            this.sizeXSpinEdit.TabIndex = 0;
            this.sizeXSpinEdit.EditValueChanged += new System.EventHandler(this.sizeXSpinEdit_EditValueChanged);
            // 
            // sizeXUnitComboBox
            // 
            this.myNormalTablePanel4.SetColumn(this.sizeXUnitComboBox, 2);
            this.sizeXUnitComboBox.DisplayMember = null;
            this.sizeXUnitComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeXUnitComboBox.Location = new System.Drawing.Point(129, 36);
            this.sizeXUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
            this.sizeXUnitComboBox.MaxWidth = 16384;
            this.sizeXUnitComboBox.MinWidth = 70;
            this.sizeXUnitComboBox.Name = "sizeXUnitComboBox";
            this.sizeXUnitComboBox.Properties.AllowFocused = false;
            this.sizeXUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.sizeXUnitComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.sizeXUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.sizeXUnitComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.sizeXUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sizeXUnitComboBox.Properties.AutoHeight = false;
            this.sizeXUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sizeXUnitComboBox.Properties.DropDownRows = 20;
            this.sizeXUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em",
            "auto"});
            this.sizeXUnitComboBox.Properties.NullValuePrompt = null;
            this.sizeXUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.sizeXUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel4.SetRow(this.sizeXUnitComboBox, 1);
            this.sizeXUnitComboBox.Size = new System.Drawing.Size(70, 30);
            this.sizeXUnitComboBox.TabIndex = 1;
            this.sizeXUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.sizeXUnitComboBox_SelectedIndexChanged);
            // 
            // myLabelControl7
            // 
            this.myLabelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl7.Appearance.Options.UseFont = true;
            this.myLabelControl7.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel4.SetColumn(this.myLabelControl7, 3);
            this.myLabelControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.myLabelControl7.IsGrayed = false;
            this.myLabelControl7.Location = new System.Drawing.Point(206, 36);
            this.myLabelControl7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.myLabelControl7.Name = "myLabelControl7";
            this.myNormalTablePanel4.SetRow(this.myLabelControl7, 1);
            this.myLabelControl7.Size = new System.Drawing.Size(8, 30);
            this.myLabelControl7.TabIndex = 2;
            this.myLabelControl7.Text = "X";
            // 
            // myNormalTablePanel3
            // 
            this.myNormalTablePanel3.AutoSize = false;
            this.myNormalTablePanel6.SetColumn(this.myNormalTablePanel3, 1);
            this.myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel3.Controls.Add(this.myLabelControl4);
            this.myNormalTablePanel3.Controls.Add(this.myLabelControl5);
            this.myNormalTablePanel3.Controls.Add(this.positionXValueSpinEdit);
            this.myNormalTablePanel3.Controls.Add(this.positionYValueSpinEdit);
            this.myNormalTablePanel3.Controls.Add(this.positionXUnitComboBox);
            this.myNormalTablePanel3.Controls.Add(this.positionYUnitComboBox);
            this.myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel3.Location = new System.Drawing.Point(144, 0);
            this.myNormalTablePanel3.Name = "myNormalTablePanel3";
            this.myNormalTablePanel6.SetRow(this.myNormalTablePanel3, 0);
            this.myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel3.Size = new System.Drawing.Size(173, 88);
            this.myNormalTablePanel3.TabIndex = 29;
            // 
            // myLabelControl4
            // 
            this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel3.SetColumn(this.myLabelControl4, 0);
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new System.Drawing.Point(12, 6);
            this.myLabelControl4.Margin = new System.Windows.Forms.Padding(12, 0, 7, 0);
            this.myLabelControl4.Name = "myLabelControl4";
            this.myNormalTablePanel3.SetRow(this.myLabelControl4, 0);
            this.myLabelControl4.Size = new System.Drawing.Size(11, 17);
            this.myLabelControl4.TabIndex = 19;
            this.myLabelControl4.Text = "X:";
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel3.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new System.Drawing.Point(12, 42);
            this.myLabelControl5.Margin = new System.Windows.Forms.Padding(12, 0, 7, 0);
            this.myLabelControl5.Name = "myLabelControl5";
            this.myNormalTablePanel3.SetRow(this.myLabelControl5, 1);
            this.myLabelControl5.Size = new System.Drawing.Size(10, 17);
            this.myLabelControl5.TabIndex = 22;
            this.myLabelControl5.Text = "Y:";
            // 
            // positionXValueSpinEdit
            // 
            this.myNormalTablePanel3.SetColumn(this.positionXValueSpinEdit, 1);
            this.positionXValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.positionXValueSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.positionXValueSpinEdit.Location = new System.Drawing.Point(30, 0);
            this.positionXValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.positionXValueSpinEdit.MaxWidth = 0;
            this.positionXValueSpinEdit.MinWidth = 70;
            this.positionXValueSpinEdit.Name = "positionXValueSpinEdit";
            this.positionXValueSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.positionXValueSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.positionXValueSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.positionXValueSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.positionXValueSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.positionXValueSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionXValueSpinEdit.Properties.AutoHeight = false;
            this.positionXValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionXValueSpinEdit.Properties.MaskSettings.Set("mask", "f2");
            this.positionXValueSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.positionXValueSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel3.SetRow(this.positionXValueSpinEdit, 0);
            this.positionXValueSpinEdit.Size = new System.Drawing.Size(70, 30);
            this.positionXValueSpinEdit.TabIndex = 20;
            this.positionXValueSpinEdit.EditValueChanged += new System.EventHandler(this.positionXValueSpinEdit_EditValueChanged);
            // 
            // positionYValueSpinEdit
            // 
            this.myNormalTablePanel3.SetColumn(this.positionYValueSpinEdit, 1);
            this.positionYValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.positionYValueSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.positionYValueSpinEdit.Location = new System.Drawing.Point(30, 36);
            this.positionYValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.positionYValueSpinEdit.MaxWidth = 0;
            this.positionYValueSpinEdit.MinWidth = 70;
            this.positionYValueSpinEdit.Name = "positionYValueSpinEdit";
            this.positionYValueSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.positionYValueSpinEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.positionYValueSpinEdit.Properties.Appearance.Options.UseFont = true;
            this.positionYValueSpinEdit.Properties.Appearance.Options.UseForeColor = true;
            this.positionYValueSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.positionYValueSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionYValueSpinEdit.Properties.AutoHeight = false;
            this.positionYValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionYValueSpinEdit.Properties.MaskSettings.Set("mask", "f2");
            this.positionYValueSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.positionYValueSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.myNormalTablePanel3.SetRow(this.positionYValueSpinEdit, 1);
            this.positionYValueSpinEdit.Size = new System.Drawing.Size(70, 30);
            this.positionYValueSpinEdit.TabIndex = 23;
            this.positionYValueSpinEdit.EditValueChanged += new System.EventHandler(this.positionYValueSpinEdit_EditValueChanged);
            // 
            // positionXUnitComboBox
            // 
            this.myNormalTablePanel3.SetColumn(this.positionXUnitComboBox, 2);
            this.positionXUnitComboBox.DisplayMember = null;
            this.positionXUnitComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.positionXUnitComboBox.Location = new System.Drawing.Point(103, 0);
            this.positionXUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.positionXUnitComboBox.MaxWidth = 16384;
            this.positionXUnitComboBox.MinWidth = 70;
            this.positionXUnitComboBox.Name = "positionXUnitComboBox";
            this.positionXUnitComboBox.Properties.AllowFocused = false;
            this.positionXUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.positionXUnitComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.positionXUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.positionXUnitComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.positionXUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.positionXUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionXUnitComboBox.Properties.AutoHeight = false;
            this.positionXUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionXUnitComboBox.Properties.DropDownRows = 20;
            this.positionXUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em"});
            this.positionXUnitComboBox.Properties.NullValuePrompt = null;
            this.positionXUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.positionXUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel3.SetRow(this.positionXUnitComboBox, 0);
            this.positionXUnitComboBox.Size = new System.Drawing.Size(70, 30);
            this.positionXUnitComboBox.TabIndex = 21;
            this.positionXUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.positionXUnitComboBox_SelectedIndexChanged);
            // 
            // positionYUnitComboBox
            // 
            this.myNormalTablePanel3.SetColumn(this.positionYUnitComboBox, 2);
            this.positionYUnitComboBox.DisplayMember = null;
            this.positionYUnitComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.positionYUnitComboBox.Location = new System.Drawing.Point(103, 36);
            this.positionYUnitComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.positionYUnitComboBox.MaxWidth = 16384;
            this.positionYUnitComboBox.MinWidth = 52;
            this.positionYUnitComboBox.Name = "positionYUnitComboBox";
            this.positionYUnitComboBox.Properties.AllowFocused = false;
            this.positionYUnitComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.positionYUnitComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.positionYUnitComboBox.Properties.Appearance.Options.UseFont = true;
            this.positionYUnitComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.positionYUnitComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.positionYUnitComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.positionYUnitComboBox.Properties.AutoHeight = false;
            this.positionYUnitComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.positionYUnitComboBox.Properties.DropDownRows = 20;
            this.positionYUnitComboBox.Properties.Items.AddRange(new object[] {
            "px",
            "%",
            "em"});
            this.positionYUnitComboBox.Properties.NullValuePrompt = null;
            this.positionYUnitComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.positionYUnitComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel3.SetRow(this.positionYUnitComboBox, 1);
            this.positionYUnitComboBox.Size = new System.Drawing.Size(70, 30);
            this.positionYUnitComboBox.TabIndex = 24;
            this.positionYUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.positionYUnitComboBox_SelectedIndexChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.mainTablePanel.SetColumn(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonEditImage);
            this.myNormalTablePanel1.Controls.Add(this.buttonSelectImage);
            this.myNormalTablePanel1.Controls.Add(this.buttonDeleteImage);
            this.myNormalTablePanel1.Controls.Add(this.imageNameControl);
            this.myNormalTablePanel1.Controls.Add(this.previewControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.mainTablePanel.SetRow(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(314, 285);
            this.myNormalTablePanel1.TabIndex = 58;
            // 
            // CssBackgroundImageSelectSimpleUserControlContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CssBackgroundImageSelectSimpleUserControlContentControl";
            this.Size = new System.Drawing.Size(651, 331);
            ((System.ComponentModel.ISupportInitialize)(this.previewControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel6)).EndInit();
            this.myNormalTablePanel6.ResumeLayout(false);
            this.myNormalTablePanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel5)).EndInit();
            this.myNormalTablePanel5.ResumeLayout(false);
            this.myNormalTablePanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fixCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatXCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatYCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).EndInit();
            this.myNormalTablePanel4.ResumeLayout(false);
            this.myNormalTablePanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeYSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeXUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).EndInit();
            this.myNormalTablePanel3.ResumeLayout(false);
            this.myNormalTablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXValueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYValueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionXUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionYUnitComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
