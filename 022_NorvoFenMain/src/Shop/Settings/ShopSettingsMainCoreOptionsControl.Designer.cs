namespace NorvoFen.Main.Shop.Settings
{
    partial class ShopSettingsMainCoreOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode mit dem Code-Editor nicht geändert werden. 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopSettingsMainCoreOptionsControl));
            useStockCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            showHelpMenuCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            allowOrdersWithZeroInStockCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            manageStockOnlineLinkLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            manageStockOnlineInfoPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            allowOrdersWithZeroInStockInfoPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            recaptchaWebsiteKeyTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            labelReCAPTCHA = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            recaptchaWebsiteKeyLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            recaptchaSecretKeyLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            recaptchaSecretKeyTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            reCAPTCHAInfoPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            mainTable = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)useStockCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showHelpMenuCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)allowOrdersWithZeroInStockCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)manageStockOnlineLinkLabel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaWebsiteKeyTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaWebsiteKeyTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaSecretKeyTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaSecretKeyTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainTable).BeginInit();
            mainTable.SuspendLayout();
            SuspendLayout();
            // 
            // useStockCheckBox
            // 
            useStockCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            useStockCheckBox.Location = new System.Drawing.Point(0, 0);
            useStockCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            useStockCheckBox.Name = "useStockCheckBox";
            useStockCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            useStockCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            useStockCheckBox.Properties.Appearance.Options.UseFont = true;
            useStockCheckBox.Properties.Appearance.Options.UseForeColor = true;
            useStockCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            useStockCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            useStockCheckBox.Properties.AutoWidth = true;
            useStockCheckBox.Properties.Caption = "&Lagerbestand führen";
            useStockCheckBox.Size = new System.Drawing.Size(145, 17);
            useStockCheckBox.TabIndex = 0;
            useStockCheckBox.CheckedChanged += useStockCheckBox_CheckedChanged;
            // 
            // showHelpMenuCheckEdit
            // 
            mainTable.SetColumn(showHelpMenuCheckEdit, 0);
            mainTable.SetColumnSpan(showHelpMenuCheckEdit, 2);
            showHelpMenuCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            showHelpMenuCheckEdit.Location = new System.Drawing.Point(0, 45);
            showHelpMenuCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            showHelpMenuCheckEdit.Name = "showHelpMenuCheckEdit";
            showHelpMenuCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            showHelpMenuCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            showHelpMenuCheckEdit.Properties.Appearance.Options.UseFont = true;
            showHelpMenuCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            showHelpMenuCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            showHelpMenuCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showHelpMenuCheckEdit.Properties.AutoWidth = true;
            showHelpMenuCheckEdit.Properties.Caption = "&Hilfe-Link in Server-Backend anzeigen";
            mainTable.SetRow(showHelpMenuCheckEdit, 2);
            showHelpMenuCheckEdit.Size = new System.Drawing.Size(241, 17);
            showHelpMenuCheckEdit.TabIndex = 6;
            showHelpMenuCheckEdit.CheckedChanged += useStockCheckBox_CheckedChanged;
            // 
            // allowOrdersWithZeroInStockCheckEdit
            // 
            mainTable.SetColumn(allowOrdersWithZeroInStockCheckEdit, 0);
            mainTable.SetColumnSpan(allowOrdersWithZeroInStockCheckEdit, 2);
            allowOrdersWithZeroInStockCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            allowOrdersWithZeroInStockCheckEdit.Location = new System.Drawing.Point(0, 22);
            allowOrdersWithZeroInStockCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 6, 6);
            allowOrdersWithZeroInStockCheckEdit.Name = "allowOrdersWithZeroInStockCheckEdit";
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Options.UseFont = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            allowOrdersWithZeroInStockCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.AutoWidth = true;
            allowOrdersWithZeroInStockCheckEdit.Properties.Caption = "&Bestellung bei Lagerbestand 0 standardmäßig zulassen";
            mainTable.SetRow(allowOrdersWithZeroInStockCheckEdit, 1);
            allowOrdersWithZeroInStockCheckEdit.Size = new System.Drawing.Size(345, 17);
            allowOrdersWithZeroInStockCheckEdit.TabIndex = 4;
            // 
            // manageStockOnlineLinkLabel
            // 
            manageStockOnlineLinkLabel.AllowAutoWidth = false;
            manageStockOnlineLinkLabel.CausesValidation = false;
            mainTable.SetColumn(manageStockOnlineLinkLabel, 3);
            manageStockOnlineLinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            manageStockOnlineLinkLabel.EditValue = "Online verwalten";
            manageStockOnlineLinkLabel.HoverColor = System.Drawing.Color.Empty;
            manageStockOnlineLinkLabel.Location = new System.Drawing.Point(372, 0);
            manageStockOnlineLinkLabel.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            manageStockOnlineLinkLabel.MinimumSize = new System.Drawing.Size(110, 0);
            manageStockOnlineLinkLabel.Name = "manageStockOnlineLinkLabel";
            manageStockOnlineLinkLabel.Properties.AllowFocused = false;
            manageStockOnlineLinkLabel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            manageStockOnlineLinkLabel.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            manageStockOnlineLinkLabel.Properties.Appearance.Options.UseBackColor = true;
            manageStockOnlineLinkLabel.Properties.Appearance.Options.UseFont = true;
            manageStockOnlineLinkLabel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            manageStockOnlineLinkLabel.Properties.ReadOnly = true;
            mainTable.SetRow(manageStockOnlineLinkLabel, 0);
            manageStockOnlineLinkLabel.Size = new System.Drawing.Size(110, 22);
            manageStockOnlineLinkLabel.TabIndex = 3;
            manageStockOnlineLinkLabel.TabStop = false;
            manageStockOnlineLinkLabel.OpenLink += manageStockOnlineLinkLabel_OpenLink;
            // 
            // manageStockOnlineInfoPictureBox
            // 
            mainTable.SetColumn(manageStockOnlineInfoPictureBox, 2);
            manageStockOnlineInfoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            manageStockOnlineInfoPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            manageStockOnlineInfoPictureBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            manageStockOnlineInfoPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            manageStockOnlineInfoPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            manageStockOnlineInfoPictureBox.Location = new System.Drawing.Point(351, 2);
            manageStockOnlineInfoPictureBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            manageStockOnlineInfoPictureBox.Name = "manageStockOnlineInfoPictureBox";
            mainTable.SetRow(manageStockOnlineInfoPictureBox, 0);
            manageStockOnlineInfoPictureBox.Size = new System.Drawing.Size(14, 16);
            manageStockOnlineInfoPictureBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            manageStockOnlineInfoPictureBox.TabIndex = 1;
            manageStockOnlineInfoPictureBox.Text = "mySimpleSvgPictureControl1";
            manageStockOnlineInfoPictureBox.Click += myInfoSmallPictureBox2_Click;
            // 
            // allowOrdersWithZeroInStockInfoPictureBox
            // 
            mainTable.SetColumn(allowOrdersWithZeroInStockInfoPictureBox, 2);
            allowOrdersWithZeroInStockInfoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            allowOrdersWithZeroInStockInfoPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            allowOrdersWithZeroInStockInfoPictureBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            allowOrdersWithZeroInStockInfoPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            allowOrdersWithZeroInStockInfoPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            allowOrdersWithZeroInStockInfoPictureBox.Location = new System.Drawing.Point(351, 24);
            allowOrdersWithZeroInStockInfoPictureBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            allowOrdersWithZeroInStockInfoPictureBox.Name = "allowOrdersWithZeroInStockInfoPictureBox";
            mainTable.SetRow(allowOrdersWithZeroInStockInfoPictureBox, 1);
            allowOrdersWithZeroInStockInfoPictureBox.Size = new System.Drawing.Size(14, 17);
            allowOrdersWithZeroInStockInfoPictureBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl1.SvgImage");
            allowOrdersWithZeroInStockInfoPictureBox.TabIndex = 5;
            allowOrdersWithZeroInStockInfoPictureBox.Text = "mySimpleSvgPictureControl1";
            allowOrdersWithZeroInStockInfoPictureBox.Click += myInfoSmallPictureBox1_Click;
            // 
            // recaptchaWebsiteKeyTextBox
            // 
            mainTable.SetColumn(recaptchaWebsiteKeyTextBox, 1);
            mainTable.SetColumnSpan(recaptchaWebsiteKeyTextBox, 3);
            recaptchaWebsiteKeyTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            recaptchaWebsiteKeyTextBox.Location = new System.Drawing.Point(140, 97);
            recaptchaWebsiteKeyTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            recaptchaWebsiteKeyTextBox.Name = "recaptchaWebsiteKeyTextBox";
            recaptchaWebsiteKeyTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            recaptchaWebsiteKeyTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            recaptchaWebsiteKeyTextBox.Properties.Appearance.Options.UseFont = true;
            recaptchaWebsiteKeyTextBox.Properties.Appearance.Options.UseForeColor = true;
            recaptchaWebsiteKeyTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            recaptchaWebsiteKeyTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            recaptchaWebsiteKeyTextBox.Properties.AutoHeight = false;
            recaptchaWebsiteKeyTextBox.Properties.MaxLength = 255;
            recaptchaWebsiteKeyTextBox.Properties.NullValuePrompt = null;
            recaptchaWebsiteKeyTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            mainTable.SetRow(recaptchaWebsiteKeyTextBox, 4);
            recaptchaWebsiteKeyTextBox.Size = new System.Drawing.Size(342, 30);
            recaptchaWebsiteKeyTextBox.TabIndex = 10;
            // 
            // labelReCAPTCHA
            // 
            labelReCAPTCHA.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelReCAPTCHA.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelReCAPTCHA.Appearance.Options.UseFont = true;
            labelReCAPTCHA.Appearance.Options.UseForeColor = true;
            mainTable.SetColumn(labelReCAPTCHA, 0);
            mainTable.SetColumnSpan(labelReCAPTCHA, 2);
            labelReCAPTCHA.IsGrayed = false;
            labelReCAPTCHA.Location = new System.Drawing.Point(0, 74);
            labelReCAPTCHA.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            labelReCAPTCHA.Name = "labelReCAPTCHA";
            mainTable.SetRow(labelReCAPTCHA, 3);
            labelReCAPTCHA.Size = new System.Drawing.Size(67, 17);
            labelReCAPTCHA.TabIndex = 7;
            labelReCAPTCHA.Text = "reCAPTCHA";
            // 
            // recaptchaWebsiteKeyLabel
            // 
            recaptchaWebsiteKeyLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            recaptchaWebsiteKeyLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            recaptchaWebsiteKeyLabel.Appearance.Options.UseFont = true;
            recaptchaWebsiteKeyLabel.Appearance.Options.UseForeColor = true;
            mainTable.SetColumn(recaptchaWebsiteKeyLabel, 0);
            recaptchaWebsiteKeyLabel.IsGrayed = false;
            recaptchaWebsiteKeyLabel.Location = new System.Drawing.Point(18, 103);
            recaptchaWebsiteKeyLabel.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
            recaptchaWebsiteKeyLabel.Name = "recaptchaWebsiteKeyLabel";
            mainTable.SetRow(recaptchaWebsiteKeyLabel, 4);
            recaptchaWebsiteKeyLabel.Size = new System.Drawing.Size(101, 17);
            recaptchaWebsiteKeyLabel.TabIndex = 9;
            recaptchaWebsiteKeyLabel.Text = "Websiteschlüssel:";
            // 
            // recaptchaSecretKeyLabel
            // 
            recaptchaSecretKeyLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            recaptchaSecretKeyLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            recaptchaSecretKeyLabel.Appearance.Options.UseFont = true;
            recaptchaSecretKeyLabel.Appearance.Options.UseForeColor = true;
            mainTable.SetColumn(recaptchaSecretKeyLabel, 0);
            recaptchaSecretKeyLabel.IsGrayed = false;
            recaptchaSecretKeyLabel.Location = new System.Drawing.Point(18, 139);
            recaptchaSecretKeyLabel.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
            recaptchaSecretKeyLabel.Name = "recaptchaSecretKeyLabel";
            mainTable.SetRow(recaptchaSecretKeyLabel, 5);
            recaptchaSecretKeyLabel.Size = new System.Drawing.Size(115, 17);
            recaptchaSecretKeyLabel.TabIndex = 11;
            recaptchaSecretKeyLabel.Text = "Geheimer Schlüssel:";
            // 
            // recaptchaSecretKeyTextBox
            // 
            mainTable.SetColumn(recaptchaSecretKeyTextBox, 1);
            mainTable.SetColumnSpan(recaptchaSecretKeyTextBox, 3);
            recaptchaSecretKeyTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            recaptchaSecretKeyTextBox.Location = new System.Drawing.Point(140, 133);
            recaptchaSecretKeyTextBox.Margin = new System.Windows.Forms.Padding(0);
            recaptchaSecretKeyTextBox.Name = "recaptchaSecretKeyTextBox";
            recaptchaSecretKeyTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            recaptchaSecretKeyTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            recaptchaSecretKeyTextBox.Properties.Appearance.Options.UseFont = true;
            recaptchaSecretKeyTextBox.Properties.Appearance.Options.UseForeColor = true;
            recaptchaSecretKeyTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            recaptchaSecretKeyTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            recaptchaSecretKeyTextBox.Properties.AutoHeight = false;
            recaptchaSecretKeyTextBox.Properties.MaxLength = 255;
            recaptchaSecretKeyTextBox.Properties.NullValuePrompt = null;
            recaptchaSecretKeyTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            mainTable.SetRow(recaptchaSecretKeyTextBox, 5);
            recaptchaSecretKeyTextBox.Size = new System.Drawing.Size(342, 30);
            recaptchaSecretKeyTextBox.TabIndex = 12;
            // 
            // reCAPTCHAInfoPictureBox
            // 
            mainTable.SetColumn(reCAPTCHAInfoPictureBox, 2);
            reCAPTCHAInfoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            reCAPTCHAInfoPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            reCAPTCHAInfoPictureBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            reCAPTCHAInfoPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            reCAPTCHAInfoPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            reCAPTCHAInfoPictureBox.Location = new System.Drawing.Point(351, 76);
            reCAPTCHAInfoPictureBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 4);
            reCAPTCHAInfoPictureBox.Name = "reCAPTCHAInfoPictureBox";
            mainTable.SetRow(reCAPTCHAInfoPictureBox, 3);
            reCAPTCHAInfoPictureBox.Size = new System.Drawing.Size(14, 17);
            reCAPTCHAInfoPictureBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl3.SvgImage");
            reCAPTCHAInfoPictureBox.TabIndex = 8;
            reCAPTCHAInfoPictureBox.Text = "mySimpleSvgPictureControl1";
            reCAPTCHAInfoPictureBox.Click += mySimpleSvgPictureControl3_Click;
            // 
            // mainTable
            // 
            mainTable.AutoSize = false;
            mainTable.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F) });
            mainTable.Controls.Add(useStockCheckBox);
            mainTable.Controls.Add(manageStockOnlineInfoPictureBox);
            mainTable.Controls.Add(manageStockOnlineLinkLabel);
            mainTable.Controls.Add(recaptchaSecretKeyTextBox);
            mainTable.Controls.Add(allowOrdersWithZeroInStockCheckEdit);
            mainTable.Controls.Add(recaptchaWebsiteKeyTextBox);
            mainTable.Controls.Add(recaptchaSecretKeyLabel);
            mainTable.Controls.Add(allowOrdersWithZeroInStockInfoPictureBox);
            mainTable.Controls.Add(showHelpMenuCheckEdit);
            mainTable.Controls.Add(recaptchaWebsiteKeyLabel);
            mainTable.Controls.Add(labelReCAPTCHA);
            mainTable.Controls.Add(reCAPTCHAInfoPictureBox);
            mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            mainTable.Location = new System.Drawing.Point(0, 0);
            mainTable.Name = "mainTable";
            mainTable.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F) });
            mainTable.Size = new System.Drawing.Size(482, 163);
            mainTable.TabIndex = 13;
            // 
            // ShopSettingsMainCoreOptionsControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            Controls.Add(mainTable);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ShopSettingsMainCoreOptionsControl";
            Size = new System.Drawing.Size(482, 163);
            ((System.ComponentModel.ISupportInitialize)useStockCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showHelpMenuCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)allowOrdersWithZeroInStockCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)manageStockOnlineLinkLabel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaWebsiteKeyTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaWebsiteKeyTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaSecretKeyTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)recaptchaSecretKeyTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainTable).EndInit();
            mainTable.ResumeLayout(false);
            mainTable.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit useStockCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showHelpMenuCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit allowOrdersWithZeroInStockCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit manageStockOnlineLinkLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl manageStockOnlineInfoPictureBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl allowOrdersWithZeroInStockInfoPictureBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit recaptchaWebsiteKeyTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelReCAPTCHA;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl recaptchaWebsiteKeyLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl recaptchaSecretKeyLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit recaptchaSecretKeyTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl reCAPTCHAInfoPictureBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTable;
    }
}
