namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    partial class FurtherFormOptionsForm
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

        #region Vom Designer generierter Code

        private void InitializeComponent()
        {
            this.errorUrlControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
            this.successUrlControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
            this.labelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.scriptComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.scriptComboBox.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorUrlControl
            // 
            this.errorUrlControl.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.errorUrlControl.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.errorUrlControl.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(54, 59, 67);
            this.errorUrlControl.Appearance.Options.UseBackColor = true;
            this.errorUrlControl.Appearance.Options.UseFont = true;
            this.errorUrlControl.Appearance.Options.UseForeColor = true;
            this.errorUrlControl.AutoScrollPositionX = 0;
            this.errorUrlControl.AutoScrollPositionY = 0;
            this.errorUrlControl.AutoSize = true;
            this.myFormMainContentTablePanel1.SetColumn(this.errorUrlControl, 1);
            this.errorUrlControl.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.errorUrlControl.IsModified = true;
            this.errorUrlControl.Location = new global::System.Drawing.Point(96, 54);
            this.errorUrlControl.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 8);
            this.errorUrlControl.Name = "errorUrlControl";
            this.errorUrlControl.NullValuePrompt = "Klick zum URL auswählen";
            this.myFormMainContentTablePanel1.SetRow(this.errorUrlControl, 1);
            this.errorUrlControl.Size = new global::System.Drawing.Size(368, 30);
            this.errorUrlControl.TabIndex = 3;
            this.errorUrlControl.ValueChanged += new global::System.EventHandler(this.errorUrlControl_ValueChanged);
            // 
            // successUrlControl
            // 
            this.successUrlControl.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.successUrlControl.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.successUrlControl.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(54, 59, 67);
            this.successUrlControl.Appearance.Options.UseBackColor = true;
            this.successUrlControl.Appearance.Options.UseFont = true;
            this.successUrlControl.Appearance.Options.UseForeColor = true;
            this.successUrlControl.AutoScrollPositionX = 0;
            this.successUrlControl.AutoScrollPositionY = 0;
            this.successUrlControl.AutoSize = true;
            this.myFormMainContentTablePanel1.SetColumn(this.successUrlControl, 1);
            this.successUrlControl.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.successUrlControl.IsModified = true;
            this.successUrlControl.Location = new global::System.Drawing.Point(96, 16);
            this.successUrlControl.Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 8);
            this.successUrlControl.Name = "successUrlControl";
            this.successUrlControl.NullValuePrompt = "Klick zum URL auswählen";
            this.myFormMainContentTablePanel1.SetRow(this.successUrlControl, 0);
            this.successUrlControl.Size = new global::System.Drawing.Size(368, 30);
            this.successUrlControl.TabIndex = 1;
            this.successUrlControl.ValueChanged += new global::System.EventHandler(this.successUrlControl_ValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.labelControl4.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.IsGrayed = false;
            this.labelControl4.Location = new global::System.Drawing.Point(16, 98);
            this.labelControl4.Margin = new global::System.Windows.Forms.Padding(0, 3, 8, 7);
            this.labelControl4.Name = "labelControl4";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl4, 2);
            this.labelControl4.Size = new global::System.Drawing.Size(36, 17);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Skript:";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.labelControl9.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new global::System.Drawing.Point(16, 24);
            this.labelControl9.Margin = new global::System.Windows.Forms.Padding(0, 3, 8, 7);
            this.labelControl9.Name = "labelControl9";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl9, 0);
            this.labelControl9.Size = new global::System.Drawing.Size(72, 17);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Erfolgs-URL:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.labelControl1.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new global::System.Drawing.Point(16, 62);
            this.labelControl1.Margin = new global::System.Windows.Forms.Padding(0, 3, 8, 7);
            this.labelControl1.Name = "labelControl1";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl1, 1);
            this.labelControl1.Size = new global::System.Drawing.Size(66, 17);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Fehler-URL:";
            // 
            // scriptComboBox
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.scriptComboBox, 1);
            this.scriptComboBox.DisplayMember = null;
            this.scriptComboBox.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.scriptComboBox.Location = new global::System.Drawing.Point(96, 92);
            this.scriptComboBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.scriptComboBox.MaxWidth = 0;
            this.scriptComboBox.MinWidth = 0;
            this.scriptComboBox.Name = "scriptComboBox";
            this.scriptComboBox.Properties.AllowFocused = false;
            this.scriptComboBox.Properties.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.scriptComboBox.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(79, 79, 79);
            this.scriptComboBox.Properties.Appearance.Options.UseFont = true;
            this.scriptComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.scriptComboBox.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(185, 185, 185);
            this.scriptComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.scriptComboBox.Properties.AutoHeight = false;
            this.scriptComboBox.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.scriptComboBox.Properties.DropDownRows = 20;
            this.scriptComboBox.Properties.NullValuePrompt = null;
            this.scriptComboBox.Properties.ShowNullValuePrompt = global::DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | global::DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | global::DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel1.SetRow(this.scriptComboBox, 2);
            this.scriptComboBox.Size = new global::System.Drawing.Size(368, 30);
            this.scriptComboBox.TabIndex = 5;
            this.scriptComboBox.SelectedIndexChanged += new global::System.EventHandler(this.scriptComboBox_SelectedIndexChanged);
            this.scriptComboBox.EditValueChanged += new global::System.EventHandler(this.scriptComboBox_EditValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = global::DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new global::System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new global::System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new global::System.Drawing.Point(357, 0);
            this.buttonCancel.Margin = new global::System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new global::System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = global::DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new global::System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new global::System.Drawing.Point(0, 0);
            this.buttonOK.Location = new global::System.Drawing.Point(259, 0);
            this.buttonOK.Margin = new global::System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new global::System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new global::System.EventHandler(this.buttonOK_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new global::System.Drawing.Font("Segoe UI", 10F);
            this.formBottomPanel1.Location = new global::System.Drawing.Point(0, 142);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new global::System.Drawing.Size(480, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[] {
            new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new global::System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[] {
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new global::System.Drawing.Size(450, 26);
            this.tablePanel1.TabIndex = 5;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new global::System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new global::System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new global::System.Drawing.Size(480, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new global::DevExpress.Utils.Layout.TablePanelColumn[] {
            new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new global::DevExpress.Utils.Layout.TablePanelColumn(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl9);
            this.myFormMainContentTablePanel1.Controls.Add(this.successUrlControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.errorUrlControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl1);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl4);
            this.myFormMainContentTablePanel1.Controls.Add(this.scriptComboBox);
            this.myFormMainContentTablePanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new global::System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new global::DevExpress.Utils.Layout.TablePanelRow[] {
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new global::DevExpress.Utils.Layout.TablePanelRow(global::DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel1.Size = new global::System.Drawing.Size(480, 141);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // FurtherFormOptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = global::System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new global::System.Drawing.Size(480, 186);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FurtherFormOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formular-Optionen";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FurtherFormOptionsForm_FormClosing);
            this.Load += new global::System.EventHandler(this.FurtherFormOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.scriptComboBox.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl errorUrlControl;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl successUrlControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit scriptComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
