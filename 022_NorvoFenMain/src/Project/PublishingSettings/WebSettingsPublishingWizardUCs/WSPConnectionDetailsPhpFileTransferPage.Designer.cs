namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    partial class WSPConnectionDetailsPhpFileTransferPage
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSPConnectionDetailsPhpFileTransferPage));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.wwwAddressTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
            this.proxyLink = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            this.wwwAddressStateIndicator = new NorvoFen.Main.Pages.Counting.RedGreenLabelControl();
            this.buttonCreateZip = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.expect100ContinueCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.dnsLookupWwwServerBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.wwwTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipController = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressStateIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expect100ContinueCheckBox.Properties)).BeginInit();
            this.SuspendLayout();

            this.panel2.Controls.Add(this.myNormalTablePanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 193);
            this.panel2.TabIndex = 0;

            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 180F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.wwwAddressTextBox);
            this.myNormalTablePanel1.Controls.Add(this.proxyLink);
            this.myNormalTablePanel1.Controls.Add(this.wwwAddressStateIndicator);
            this.myNormalTablePanel1.Controls.Add(this.buttonCreateZip);
            this.myNormalTablePanel1.Controls.Add(this.expect100ContinueCheckBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(400, 193);
            this.myNormalTablePanel1.TabIndex = 0;

            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(0, 6);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(82, 17);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Web-Adresse:";

            this.myNormalTablePanel1.SetColumn(this.wwwAddressTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.wwwAddressTextBox, 2);
            this.wwwAddressTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.wwwAddressTextBox.Location = new System.Drawing.Point(90, 0);
            this.wwwAddressTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 7);
            this.wwwAddressTextBox.Name = "wwwAddressTextBox";
            this.wwwAddressTextBox.Properties.AllowFocused = false;
            this.wwwAddressTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.wwwAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.wwwAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.wwwAddressTextBox.Properties.Appearance.Options.UseFont = true;
            this.wwwAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.wwwAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.wwwAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.wwwAddressTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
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
            this.wwwAddressTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Öffnen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.wwwAddressTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.wwwAddressTextBox.Properties.NullValuePrompt = "www.mywebsite.com";
            this.wwwAddressTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myNormalTablePanel1.SetRow(this.wwwAddressTextBox, 0);
            this.wwwAddressTextBox.Size = new System.Drawing.Size(284, 30);
            this.wwwAddressTextBox.TabIndex = 1;
            this.wwwAddressTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.wwwAddressTextBox_ButtonClick);
            this.wwwAddressTextBox.EditValueChanged += new System.EventHandler(this.wwwAddressTextBox_EditValueChanged);
            this.wwwAddressTextBox.Leave += new System.EventHandler(this.wwwAddressTextBox_Leave);

            this.proxyLink.AllowAutoWidth = true;
            this.proxyLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.proxyLink.CausesValidation = false;
            this.myNormalTablePanel1.SetColumn(this.proxyLink, 2);
            this.myNormalTablePanel1.SetColumnSpan(this.proxyLink, 2);
            this.proxyLink.EditValue = "Proxy";
            this.proxyLink.HoverColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.proxyLink.Location = new System.Drawing.Point(270, 71);
            this.proxyLink.Name = "proxyLink";
            this.proxyLink.Properties.AllowFocused = false;
            this.proxyLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.proxyLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.proxyLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(175, 175, 175);
            this.proxyLink.Properties.Appearance.Options.UseBackColor = true;
            this.proxyLink.Properties.Appearance.Options.UseFont = true;
            this.proxyLink.Properties.Appearance.Options.UseForeColor = true;
            this.proxyLink.Properties.Appearance.Options.UseTextOptions = true;
            this.proxyLink.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.proxyLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.proxyLink.Properties.ReadOnly = true;
            this.myNormalTablePanel1.SetRow(this.proxyLink, 2);
            this.proxyLink.Size = new System.Drawing.Size(130, 22);
            this.proxyLink.TabIndex = 6;
            this.proxyLink.TabStop = false;
            this.proxyLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.proxyLink_OpenLink);

            this.wwwAddressStateIndicator.BackColor = System.Drawing.Color.Transparent;
            this.myNormalTablePanel1.SetColumn(this.wwwAddressStateIndicator, 3);
            this.wwwAddressStateIndicator.Image = ((System.Drawing.Image)(resources.GetObject("wwwAddressStateIndicator.Image")));
            this.wwwAddressStateIndicator.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.wwwAddressStateIndicator.Location = new System.Drawing.Point(379, 8);
            this.wwwAddressStateIndicator.Margin = new System.Windows.Forms.Padding(0, 3, 0, 7);
            this.wwwAddressStateIndicator.Name = "wwwAddressStateIndicator";
            this.myNormalTablePanel1.SetRow(this.wwwAddressStateIndicator, 0);
            this.wwwAddressStateIndicator.Size = new System.Drawing.Size(21, 17);
            this.wwwAddressStateIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.wwwAddressStateIndicator.TabIndex = 15;
            this.wwwAddressStateIndicator.TabStop = false;

            this.buttonCreateZip.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCreateZip.Appearance.Options.UseFont = true;
            this.buttonCreateZip.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCreateZip.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonCreateZip, 1);
            this.buttonCreateZip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCreateZip.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCreateZip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCreateZip.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCreateZip.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCreateZip.Location = new System.Drawing.Point(90, 68);
            this.buttonCreateZip.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCreateZip.Name = "buttonCreateZip";
            this.myNormalTablePanel1.SetRow(this.buttonCreateZip, 2);
            this.buttonCreateZip.Size = new System.Drawing.Size(180, 26);
            this.buttonCreateZip.TabIndex = 5;
            this.buttonCreateZip.Text = "SERVER-PAKET ERSTELLEN";
            this.buttonCreateZip.WantDrawFocusRectangle = true;
            this.buttonCreateZip.Click += new System.EventHandler(this.buttonCreateZip_Click);

            this.myNormalTablePanel1.SetColumn(this.expect100ContinueCheckBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.expect100ContinueCheckBox, 2);
            this.expect100ContinueCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.expect100ContinueCheckBox.Location = new System.Drawing.Point(90, 37);
            this.expect100ContinueCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.expect100ContinueCheckBox.Name = "expect100ContinueCheckBox";
            this.expect100ContinueCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.expect100ContinueCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.expect100ContinueCheckBox.Properties.Appearance.Options.UseFont = true;
            this.expect100ContinueCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.expect100ContinueCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.expect100ContinueCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.expect100ContinueCheckBox.Properties.AutoWidth = true;
            this.expect100ContinueCheckBox.Properties.Caption = "Expect-100-Continue verwenden";
            this.myNormalTablePanel1.SetRow(this.expect100ContinueCheckBox, 1);
            this.expect100ContinueCheckBox.Size = new System.Drawing.Size(289, 17);
            this.expect100ContinueCheckBox.TabIndex = 4;
            this.expect100ContinueCheckBox.ToolTip = "Siehe IETF RFC 2616";
            this.expect100ContinueCheckBox.EditValueChanged += new System.EventHandler(this.expect100ContinueCheckBox_EditValueChanged);

            this.dnsLookupWwwServerBackgroundWorker.WorkerSupportsCancellation = true;
            this.dnsLookupWwwServerBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.dnsLookupWwwServerBackgroundWorker_DoWork);
            this.dnsLookupWwwServerBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.dnsLookupWwwServerBackgroundWorker_RunWorkerCompleted);

            this.wwwTimer.Tick += new System.EventHandler(this.wwwTimer_Tick);

            this.toolTipController.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.toolTipController.Appearance.BorderColor = System.Drawing.Color.FromArgb(186, 186, 186);
            this.toolTipController.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolTipController.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.Appearance.Options.UseBorderColor = true;
            this.toolTipController.Appearance.Options.UseFont = true;
            this.toolTipController.Appearance.Options.UseForeColor = true;
            this.toolTipController.Appearance.Options.UseTextOptions = true;
            this.toolTipController.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toolTipController.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.toolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.toolTipController.RoundRadius = 3;
            this.toolTipController.ShowBeak = true;

            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "WSPConnectionDetailsPhpFileTransferPage";
            this.Size = new System.Drawing.Size(400, 193);
            this.VisibleChanged += new System.EventHandler(this.WSPConnectionDetailsPage_VisibleChanged);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wwwAddressStateIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expect100ContinueCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit expect100ContinueCheckBox;
        private NorvoFen.Main.Pages.Counting.RedGreenLabelControl wwwAddressStateIndicator;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit wwwAddressTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private System.ComponentModel.BackgroundWorker dnsLookupWwwServerBackgroundWorker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCreateZip;
        private System.Windows.Forms.Timer wwwTimer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit proxyLink;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
