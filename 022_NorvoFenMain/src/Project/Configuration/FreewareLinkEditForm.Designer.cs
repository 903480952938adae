namespace NorvoFen.Main.Project.Configuration {
    partial class FreewareLinkEditForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::NorvoFen.Main.Project.Configuration.FreewareLinkEditForm));
            contentPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            myHyperLinkEdit1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            showCopyrightCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            copyrightTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            showNorvoFenFooterLinkCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            globalElementInfoControl1 = new GlobalElementInfoControl();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myHyperLinkEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showCopyrightCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)copyrightTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)copyrightTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showNorvoFenFooterLinkCheckEdit.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            contentPanel.Appearance.Options.UseBackColor = true;
            contentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            contentPanel.Location = new System.Drawing.Point(0, 34);
            contentPanel.Name = "contentPanel";
            contentPanel.Padding = new System.Windows.Forms.Padding(16);
            contentPanel.Size = new System.Drawing.Size(390, 145);
            contentPanel.TabIndex = 0;
            // 
            // mySimpleSvgPictureControl2
            // 
            myFormMainContentTablePanel1.SetColumn(mySimpleSvgPictureControl2, 1);
            mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Top;
            mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new System.Drawing.Point(358, 73);
            mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            myFormMainContentTablePanel1.SetRow(mySimpleSvgPictureControl2, 2);
            mySimpleSvgPictureControl2.Size = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 94;
            mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            toolTip1.SetToolTip(mySimpleSvgPictureControl2, "Weitere Informationen");
            mySimpleSvgPictureControl2.Click += norvoFenFooterLinkPictureBox_Click;
            // 
            // myHyperLinkEdit1
            // 
            myHyperLinkEdit1.AllowAutoWidth = true;
            myHyperLinkEdit1.CausesValidation = false;
            myFormMainContentTablePanel1.SetColumn(myHyperLinkEdit1, 0);
            myHyperLinkEdit1.EditValue = "Layout-Eigenschaften anpassen";
            myHyperLinkEdit1.HoverColor = System.Drawing.Color.Empty;
            myHyperLinkEdit1.Location = new System.Drawing.Point(16, 104);
            myHyperLinkEdit1.Margin = new System.Windows.Forms.Padding(0);
            myHyperLinkEdit1.Name = "myHyperLinkEdit1";
            myHyperLinkEdit1.Properties.AllowFocused = false;
            myHyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            myHyperLinkEdit1.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myHyperLinkEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            myHyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            myHyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
            myHyperLinkEdit1.Properties.Appearance.Options.UseForeColor = true;
            myHyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            myHyperLinkEdit1.Properties.ReadOnly = true;
            myFormMainContentTablePanel1.SetRow(myHyperLinkEdit1, 3);
            myHyperLinkEdit1.Size = new System.Drawing.Size(342, 22);
            myHyperLinkEdit1.TabIndex = 6;
            myHyperLinkEdit1.OpenLink += myHyperLinkEdit1_OpenLink;
            // 
            // showCopyrightCheckEdit
            // 
            myFormMainContentTablePanel1.SetColumn(showCopyrightCheckEdit, 0);
            showCopyrightCheckEdit.Location = new System.Drawing.Point(16, 16);
            showCopyrightCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            showCopyrightCheckEdit.Name = "showCopyrightCheckEdit";
            showCopyrightCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            showCopyrightCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            showCopyrightCheckEdit.Properties.Appearance.Options.UseFont = true;
            showCopyrightCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            showCopyrightCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            showCopyrightCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showCopyrightCheckEdit.Properties.AutoWidth = true;
            showCopyrightCheckEdit.Properties.Caption = "Copyright anzeigen";
            myFormMainContentTablePanel1.SetRow(showCopyrightCheckEdit, 0);
            showCopyrightCheckEdit.Size = new System.Drawing.Size(137, 17);
            showCopyrightCheckEdit.TabIndex = 0;
            showCopyrightCheckEdit.CheckedChanged += showCopyrightCheckEdit_CheckedChanged;
            // 
            // copyrightTextBox
            // 
            copyrightTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myFormMainContentTablePanel1.SetColumn(copyrightTextBox, 0);
            myFormMainContentTablePanel1.SetColumnSpan(copyrightTextBox, 2);
            copyrightTextBox.Location = new System.Drawing.Point(37, 36);
            copyrightTextBox.Margin = new System.Windows.Forms.Padding(21, 0, 0, 7);
            copyrightTextBox.Name = "copyrightTextBox";
            copyrightTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            copyrightTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            copyrightTextBox.Properties.Appearance.Options.UseFont = true;
            copyrightTextBox.Properties.Appearance.Options.UseForeColor = true;
            copyrightTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            copyrightTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            copyrightTextBox.Properties.AutoHeight = false;
            copyrightTextBox.Properties.NullValuePrompt = null;
            copyrightTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            myFormMainContentTablePanel1.SetRow(copyrightTextBox, 1);
            copyrightTextBox.Size = new System.Drawing.Size(337, 30);
            copyrightTextBox.TabIndex = 1;
            copyrightTextBox.EditValueChanged += copyrightTextBox_EditValueChanged;
            // 
            // showNorvoFenFooterLinkCheckEdit
            // 
            myFormMainContentTablePanel1.SetColumn(showNorvoFenFooterLinkCheckEdit, 0);
            showNorvoFenFooterLinkCheckEdit.Location = new System.Drawing.Point(16, 73);
            showNorvoFenFooterLinkCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            showNorvoFenFooterLinkCheckEdit.Name = "showNorvoFenFooterLinkCheckEdit";
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Options.UseFont = true;
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            showNorvoFenFooterLinkCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            showNorvoFenFooterLinkCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showNorvoFenFooterLinkCheckEdit.Properties.AutoWidth = true;
            showNorvoFenFooterLinkCheckEdit.Properties.Caption = "\"Erstellt mit NorvoFen\" anzeigen";
            myFormMainContentTablePanel1.SetRow(showNorvoFenFooterLinkCheckEdit, 2);
            showNorvoFenFooterLinkCheckEdit.Size = new System.Drawing.Size(237, 17);
            showNorvoFenFooterLinkCheckEdit.TabIndex = 2;
            showNorvoFenFooterLinkCheckEdit.CheckedChanged += showNorvoFenFooterLinkCheckEdit_CheckedChanged;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 179);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(390, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(360, 26);
            tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(169, 0);
            CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 2);
            CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdCancel.Location = new System.Drawing.Point(267, 0);
            CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new System.Drawing.Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // globalElementInfoControl1
            // 
            globalElementInfoControl1.BackColor = System.Drawing.Color.White;
            globalElementInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            globalElementInfoControl1.Location = new System.Drawing.Point(0, 1);
            globalElementInfoControl1.Name = "globalElementInfoControl1";
            globalElementInfoControl1.Size = new System.Drawing.Size(390, 33);
            globalElementInfoControl1.TabIndex = 50;
            globalElementInfoControl1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(390, 1);
            formTopHorizontalLine.TabIndex = 51;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F) });
            myFormMainContentTablePanel1.Controls.Add(myHyperLinkEdit1);
            myFormMainContentTablePanel1.Controls.Add(showCopyrightCheckEdit);
            myFormMainContentTablePanel1.Controls.Add(mySimpleSvgPictureControl2);
            myFormMainContentTablePanel1.Controls.Add(copyrightTextBox);
            myFormMainContentTablePanel1.Controls.Add(showNorvoFenFooterLinkCheckEdit);
            myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 34);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new System.Drawing.Size(390, 145);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // FreewareLinkEditForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(390, 223);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(contentPanel);
            Controls.Add(formBottomPanel1);
            Controls.Add(globalElementInfoControl1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FreewareLinkEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Fußzeile";
            Load += FreewareLinkEditForm_Load;
            ((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)myHyperLinkEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showCopyrightCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)copyrightTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)copyrightTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)showNorvoFenFooterLinkCheckEdit.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl contentPanel;
        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showNorvoFenFooterLinkCheckEdit;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit copyrightTextBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showCopyrightCheckEdit;
        private GlobalElementInfoControl globalElementInfoControl1;
        private ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit myHyperLinkEdit1;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private System.Windows.Forms.ToolTip toolTip1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
