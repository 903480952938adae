namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect
{
    partial class ImageEnterExtendedUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageEnterExtendedUserControl));
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonImportImage2 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNoImage = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imagePreviewControl = new NorvoFen.Main.Assets.Images.Main.LightweightImagePreviewControl();
            this.buttonImportImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.InDialog.MyInDialogDropDownButton();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePreviewControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 0);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(0, 0);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = null;
            this.nameTextBox.Properties.ReadOnly = true;
            this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(55, 30);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // imagePopupMenu
            // 
            this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportImage2),
                new DevExpress.XtraBars.LinkPersistInfo(this.buttonNoImage, true)});
            this.imagePopupMenu.Manager = this.barManager1;
            this.imagePopupMenu.Name = "imagePopupMenu";
            // 
            // buttonImportImage2
            // 
            this.buttonImportImage2.Caption = "Auswählen";
            this.buttonImportImage2.Id = 0;
            this.buttonImportImage2.Name = "buttonImportImage2";
            this.buttonImportImage2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportImage2_ItemClick);
            // 
            // buttonNoImage
            // 
            this.buttonNoImage.Caption = "Kein Bild";
            this.buttonNoImage.Id = 4;
            this.buttonNoImage.Name = "buttonNoImage";
            this.buttonNoImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNoImage_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.buttonImportImage2,
                this.buttonNoImage});
            this.barManager1.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(158, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 30);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(158, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 30);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(158, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 30);
            // 
            // imagePreviewControl
            // 
            this.myNormalTablePanel1.SetColumn(this.imagePreviewControl, 1);
            this.imagePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePreviewControl.Location = new System.Drawing.Point(58, 2);
            this.imagePreviewControl.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.imagePreviewControl.Name = "imagePreviewControl";
            this.myNormalTablePanel1.SetRow(this.imagePreviewControl, 0);
            this.imagePreviewControl.Size = new System.Drawing.Size(26, 26);
            this.imagePreviewControl.TabIndex = 2;
            this.imagePreviewControl.TabStop = false;
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonImportImage.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonImportImage, 2);
            this.buttonImportImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonImportImage.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.buttonImportImage.DropDownControl = this.imagePopupMenu;
            this.buttonImportImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonImportImage.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonImportImage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonImportImage.ImageOptions.SvgImage")));
            this.buttonImportImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonImportImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonImportImage.Location = new System.Drawing.Point(87, 0);
            this.buttonImportImage.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.buttonImportImage.Name = "buttonImportImage";
            this.myNormalTablePanel1.SetRow(this.buttonImportImage, 0);
            this.buttonImportImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonImportImage.Size = new System.Drawing.Size(71, 30);
            this.buttonImportImage.TabIndex = 0;
            this.buttonImportImage.TabStop = false;
            this.buttonImportImage.Text = "BILD";
            this.buttonImportImage.WantCenterDropDownArrow = true;
            this.buttonImportImage.WantDrawFocusRectangle = false;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 74F)});
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.imagePreviewControl);
            this.myNormalTablePanel1.Controls.Add(this.buttonImportImage);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(158, 30);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ImageEnterExtendedUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(2048, 30);
            this.MinimumSize = new System.Drawing.Size(100, 30);
            this.Name = "ImageEnterExtendedUserControl";
            this.Size = new System.Drawing.Size(158, 30);
            this.Load += new System.EventHandler(this.ImageEnterExtendedUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePreviewControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonImportImage2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu imagePopupMenu;
        private NorvoFen.Main.Assets.Images.Main.LightweightImagePreviewControl imagePreviewControl;
        private DevExpress.XtraBars.BarButtonItem buttonNoImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.InDialog.MyInDialogDropDownButton buttonImportImage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
