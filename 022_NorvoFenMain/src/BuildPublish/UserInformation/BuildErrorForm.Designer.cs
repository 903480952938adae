namespace NorvoFen.Main.BuildPublish.UserInformation
{
    partial class BuildErrorForm
    {
        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildErrorForm));
            this.button1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.mySimpleSvgPictureControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.textControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.button3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton();
            this.popupMenu1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonShowFile = new DevExpress.XtraBars.BarButtonItem();
            this.buttonEditFile = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDetails = new DevExpress.XtraBars.BarButtonItem();
            this.buttonProtocolWindow = new DevExpress.XtraBars.BarButtonItem();
            this.buttonReportError = new DevExpress.XtraBars.BarButtonItem();
            this.buttonQuit = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.button1.Appearance.Options.UseFont = true;
            this.button1.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.button1.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.button1, 2);
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.button1.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.button1.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.button1.Location = new System.Drawing.Point(138, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.tablePanel2.SetRow(this.button1, 0);
            this.button1.Size = new System.Drawing.Size(93, 26);
            this.button1.TabIndex = 0;
            this.button1.Text = "F&ORTSETZEN";
            this.button1.WantDrawFocusRectangle = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // mySimpleSvgPictureControl1
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.mySimpleSvgPictureControl1, 0);
            this.mySimpleSvgPictureControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mySimpleSvgPictureControl1.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mySimpleSvgPictureControl1.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.mySimpleSvgPictureControl1.Location = new System.Drawing.Point(16, 16);
            this.mySimpleSvgPictureControl1.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.mySimpleSvgPictureControl1.Name = "mySimpleSvgPictureControl1";
            this.myFormMainContentTablePanel1.SetRow(this.mySimpleSvgPictureControl1, 0);
            this.mySimpleSvgPictureControl1.Size = new System.Drawing.Size(48, 48);
            this.mySimpleSvgPictureControl1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl1.SvgImage")));
            this.mySimpleSvgPictureControl1.TabIndex = 0;
            this.mySimpleSvgPictureControl1.Text = "mySimpleSvgPictureControl1";
            // 
            // textControl
            // 
            this.textControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.textControl.Appearance.Options.UseFont = true;
            this.textControl.Appearance.Options.UseForeColor = true;
            this.textControl.Appearance.Options.UseTextOptions = true;
            this.textControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.textControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.textControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myFormMainContentTablePanel1.SetColumn(this.textControl, 1);
            this.textControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl.IsGrayed = false;
            this.textControl.Location = new System.Drawing.Point(73, 16);
            this.textControl.Margin = new System.Windows.Forms.Padding(0);
            this.textControl.Name = "textControl";
            this.myFormMainContentTablePanel1.SetRow(this.textControl, 0);
            this.textControl.Size = new System.Drawing.Size(172, 53);
            this.textControl.TabIndex = 1;
            this.textControl.Text = "TEXT";
            // 
            // button3
            // 
            this.button3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.button3.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.button3, 0);
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.button3.DropDownControl = this.popupMenu1;
            this.button3.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.button3.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button3.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("button3.ImageOptions.SvgImage")));
            this.button3.Location = new System.Drawing.Point(0, 0);
            this.button3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.button3.Name = "button3";
            this.tablePanel2.SetRow(this.button3, 0);
            this.button3.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.button3.Size = new System.Drawing.Size(26, 26);
            this.button3.TabIndex = 1;
            this.button3.TabStop = false;
            this.button3.WantCenterDropDownArrow = true;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonShowFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonProtocolWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonReportError, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonQuit)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // buttonShowFile
            // 
            this.buttonShowFile.Caption = "Datei im Explorer anzeigen";
            this.buttonShowFile.Id = 4;
            this.buttonShowFile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonShowFile.ImageOptions.SvgImage")));
            this.buttonShowFile.Name = "buttonShowFile";
            this.buttonShowFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonOpenFile_ItemClick);
            // 
            // buttonEditFile
            // 
            this.buttonEditFile.Caption = "Datei bearbeiten";
            this.buttonEditFile.Id = 6;
            this.buttonEditFile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEditFile.ImageOptions.SvgImage")));
            this.buttonEditFile.Name = "buttonEditFile";
            this.buttonEditFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.buttonEditFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditFile_ItemClick);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Caption = "Details";
            this.buttonDetails.Id = 5;
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDetails_ItemClick);
            // 
            // buttonProtocolWindow
            // 
            this.buttonProtocolWindow.Caption = "Protokoll";
            this.buttonProtocolWindow.Id = 0;
            this.buttonProtocolWindow.Name = "buttonProtocolWindow";
            this.buttonProtocolWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonProtocolWindow_ItemClick);
            // 
            // buttonReportError
            // 
            this.buttonReportError.Caption = "Fehler berichten";
            this.buttonReportError.Id = 2;
            this.buttonReportError.Name = "buttonReportError";
            this.buttonReportError.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonReportError_ItemClick);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Caption = "Beenden";
            this.buttonQuit.Id = 3;
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonQuit_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonProtocolWindow,
            this.barSubItem1,
            this.buttonReportError,
            this.buttonQuit,
            this.buttonShowFile,
            this.buttonDetails,
            this.buttonEditFile});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(261, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 130);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(261, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 130);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(261, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 130);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "More";
            this.barSubItem1.Id = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 86);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(261, 44);
            this.formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.AutoSize = false;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.button1);
            this.tablePanel2.Controls.Add(this.button3);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(231, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(261, 1);
            this.formTopHorizontalLine.TabIndex = 11;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.textControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.mySimpleSvgPictureControl1);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(261, 85);
            this.myFormMainContentTablePanel1.TabIndex = 1;
            // 
            // BuildErrorForm
            // 
            this.AcceptButton = this.button1;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(261, 130);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("BuildErrorForm.IconOptions.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuildErrorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fehler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuildErrorForm_FormClosing);
            this.Load += new System.EventHandler(this.BuildErrorForm_Load);
            this.Shown += new System.EventHandler(this.BuildErrorForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton button1 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu1 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager1 = null!;
        private DevExpress.XtraBars.BarDockControl barDockControlTop = null!;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom = null!;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft = null!;
        private DevExpress.XtraBars.BarDockControl barDockControlRight = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton button3 = null!;
        private DevExpress.XtraBars.BarButtonItem buttonProtocolWindow = null!;
        private DevExpress.XtraBars.BarButtonItem buttonReportError = null!;
        private DevExpress.XtraBars.BarSubItem barSubItem1 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl textControl = null!;
        private DevExpress.XtraBars.BarButtonItem buttonQuit = null!;
        private DevExpress.XtraBars.BarButtonItem buttonShowFile = null!;
        private DevExpress.XtraBars.BarButtonItem buttonDetails = null!;
        private DevExpress.XtraBars.BarButtonItem buttonEditFile = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl1 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2 = null!;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1 = null!;
    }
}
