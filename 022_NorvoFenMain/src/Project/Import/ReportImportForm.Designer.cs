namespace NorvoFen.Main.Project.Import
{
    partial class ReportImportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit otherDetailsTextEdit;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit textWrongCheckEdit;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit imagesWrongCheckEdit;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit menuWrongCheckEdit;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit otherCheckEdit;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit emailAddressTextBox;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.emailAddressTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.otherCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.textWrongCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.imagesWrongCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.menuWrongCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.otherDetailsTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWrongCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesWrongCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuWrongCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherDetailsTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherDetailsTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 296);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(310, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(280, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(89, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "BERICHTEN";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(187, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // emailAddressTextBox
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.emailAddressTextBox, 0);
            this.emailAddressTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.emailAddressTextBox.Location = new System.Drawing.Point(16, 249);
            this.emailAddressTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.emailAddressTextBox.Name = "emailAddressTextBox";
            this.emailAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.emailAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.emailAddressTextBox.Properties.Appearance.Options.UseFont = true;
            this.emailAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.emailAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.emailAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.emailAddressTextBox.Properties.AutoHeight = false;
            this.emailAddressTextBox.Properties.NullValuePrompt = "Ihre E-Mail";
            this.emailAddressTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myFormMainContentTablePanel1.SetRow(this.emailAddressTextBox, 5);
            this.emailAddressTextBox.Size = new System.Drawing.Size(278, 30);
            this.emailAddressTextBox.TabIndex = 5;
            this.emailAddressTextBox.EditValueChanged += new System.EventHandler(this.emailAddressTextBox_EditValueChanged);
            // 
            // otherCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.otherCheckEdit, 0);
            this.otherCheckEdit.Location = new System.Drawing.Point(16, 88);
            this.otherCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.otherCheckEdit.Name = "otherCheckEdit";
            this.otherCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.otherCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.otherCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.otherCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.otherCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.otherCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.otherCheckEdit.Properties.AutoWidth = true;
            this.otherCheckEdit.Properties.Caption = "Anderes";
            this.myFormMainContentTablePanel1.SetRow(this.otherCheckEdit, 3);
            this.otherCheckEdit.Size = new System.Drawing.Size(72, 17);
            this.otherCheckEdit.TabIndex = 3;
            this.otherCheckEdit.CheckedChanged += new System.EventHandler(this.otherCheckEdit_CheckedChanged);
            // 
            // textWrongCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.textWrongCheckEdit, 0);
            this.textWrongCheckEdit.Location = new System.Drawing.Point(16, 64);
            this.textWrongCheckEdit.Name = "textWrongCheckEdit";
            this.textWrongCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textWrongCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.textWrongCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.textWrongCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.textWrongCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.textWrongCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textWrongCheckEdit.Properties.AutoWidth = true;
            this.textWrongCheckEdit.Properties.Caption = "Text falsch oder fehlt";
            this.myFormMainContentTablePanel1.SetRow(this.textWrongCheckEdit, 2);
            this.textWrongCheckEdit.Size = new System.Drawing.Size(146, 17);
            this.textWrongCheckEdit.TabIndex = 2;
            // 
            // imagesWrongCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.imagesWrongCheckEdit, 0);
            this.imagesWrongCheckEdit.Location = new System.Drawing.Point(16, 40);
            this.imagesWrongCheckEdit.Name = "imagesWrongCheckEdit";
            this.imagesWrongCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.imagesWrongCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.imagesWrongCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.imagesWrongCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.imagesWrongCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.imagesWrongCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.imagesWrongCheckEdit.Properties.AutoWidth = true;
            this.imagesWrongCheckEdit.Properties.Caption = "Bilder falsch oder fehlen";
            this.myFormMainContentTablePanel1.SetRow(this.imagesWrongCheckEdit, 1);
            this.imagesWrongCheckEdit.Size = new System.Drawing.Size(165, 17);
            this.imagesWrongCheckEdit.TabIndex = 1;
            // 
            // menuWrongCheckEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.menuWrongCheckEdit, 0);
            this.menuWrongCheckEdit.Location = new System.Drawing.Point(16, 16);
            this.menuWrongCheckEdit.Name = "menuWrongCheckEdit";
            this.menuWrongCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.menuWrongCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.menuWrongCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.menuWrongCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.menuWrongCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.menuWrongCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.menuWrongCheckEdit.Properties.AutoWidth = true;
            this.menuWrongCheckEdit.Properties.Caption = "Menü falsch oder fehlt";
            this.myFormMainContentTablePanel1.SetRow(this.menuWrongCheckEdit, 0);
            this.menuWrongCheckEdit.Size = new System.Drawing.Size(155, 17);
            this.menuWrongCheckEdit.TabIndex = 0;
            // 
            // otherDetailsTextEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.otherDetailsTextEdit, 0);
            this.otherDetailsTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.otherDetailsTextEdit.Location = new System.Drawing.Point(16, 119);
            this.otherDetailsTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.otherDetailsTextEdit.Name = "otherDetailsTextEdit";
            this.otherDetailsTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.otherDetailsTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.otherDetailsTextEdit.Properties.Appearance.Options.UseFont = true;
            this.otherDetailsTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.otherDetailsTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.otherDetailsTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.otherDetailsTextEdit.Properties.NullValuePrompt = "Details, die uns helfen, die Website besser zu importieren";
            this.otherDetailsTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myFormMainContentTablePanel1.SetRow(this.otherDetailsTextEdit, 4);
            this.otherDetailsTextEdit.Size = new System.Drawing.Size(278, 116);
            this.otherDetailsTextEdit.TabIndex = 4;
            this.otherDetailsTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.otherDetailsTextEdit_KeyDown);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(310, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.emailAddressTextBox);
            this.myFormMainContentTablePanel1.Controls.Add(this.otherDetailsTextEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.menuWrongCheckEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.imagesWrongCheckEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.textWrongCheckEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.otherCheckEdit);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(310, 295);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // ReportImportForm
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
            this.ClientSize = new System.Drawing.Size(310, 340);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Was haben wir übersehen?";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportImportForm_FormClosing);
            this.Load += new System.EventHandler(this.ReportImportForm_Load);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWrongCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesWrongCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuWrongCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherDetailsTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherDetailsTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
