namespace NorvoFen.Main.Project.Settings.WebSettings
{
    partial class EditWebSettingsEncodingControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lineEncoding = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            compressHtmlFilesCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            labelTextFileEncoding = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            optimizeHtmlCodeCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            compressCssInlineCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            compressJavaScriptInlineCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            compressJavaScriptFilesCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            compressCssFilesCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            encodingComboBoxEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            writeBomCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)compressHtmlFilesCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)optimizeHtmlCodeCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)compressCssInlineCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)compressJavaScriptInlineCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)compressJavaScriptFilesCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)compressCssFilesCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)encodingComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)writeBomCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // lineEncoding
            // 
            myNormalTablePanel1.SetColumn(lineEncoding, 0);
            myNormalTablePanel1.SetColumnSpan(lineEncoding, 4);
            lineEncoding.Dock = System.Windows.Forms.DockStyle.Top;
            lineEncoding.Location = new System.Drawing.Point(0, 144);
            lineEncoding.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            lineEncoding.Name = "lineEncoding";
            myNormalTablePanel1.SetRow(lineEncoding, 6);
            lineEncoding.Size = new System.Drawing.Size(290, 1);
            lineEncoding.TabIndex = 16;
            // 
            // compressHtmlFilesCheckEdit
            // 
            myNormalTablePanel1.SetColumn(compressHtmlFilesCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(compressHtmlFilesCheckEdit, 4);
            compressHtmlFilesCheckEdit.Location = new System.Drawing.Point(0, 69);
            compressHtmlFilesCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            compressHtmlFilesCheckEdit.Name = "compressHtmlFilesCheckEdit";
            compressHtmlFilesCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            compressHtmlFilesCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            compressHtmlFilesCheckEdit.Properties.Appearance.Options.UseFont = true;
            compressHtmlFilesCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            compressHtmlFilesCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            compressHtmlFilesCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            compressHtmlFilesCheckEdit.Properties.AutoWidth = true;
            compressHtmlFilesCheckEdit.Properties.Caption = "HTML-Dateien komprimieren";
            myNormalTablePanel1.SetRow(compressHtmlFilesCheckEdit, 3);
            compressHtmlFilesCheckEdit.Size = new System.Drawing.Size(192, 17);
            compressHtmlFilesCheckEdit.TabIndex = 13;
            // 
            // labelTextFileEncoding
            // 
            labelTextFileEncoding.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            labelTextFileEncoding.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelTextFileEncoding.Appearance.Options.UseFont = true;
            labelTextFileEncoding.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelTextFileEncoding, 0);
            labelTextFileEncoding.IsGrayed = false;
            labelTextFileEncoding.Location = new System.Drawing.Point(0, 163);
            labelTextFileEncoding.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            labelTextFileEncoding.Name = "labelTextFileEncoding";
            myNormalTablePanel1.SetRow(labelTextFileEncoding, 7);
            labelTextFileEncoding.Size = new System.Drawing.Size(64, 17);
            labelTextFileEncoding.TabIndex = 17;
            labelTextFileEncoding.Text = "&Kodierung:";
            // 
            // optimizeHtmlCodeCheckBox
            // 
            myNormalTablePanel1.SetColumn(optimizeHtmlCodeCheckBox, 0);
            myNormalTablePanel1.SetColumnSpan(optimizeHtmlCodeCheckBox, 4);
            optimizeHtmlCodeCheckBox.Location = new System.Drawing.Point(0, 0);
            optimizeHtmlCodeCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            optimizeHtmlCodeCheckBox.Name = "optimizeHtmlCodeCheckBox";
            optimizeHtmlCodeCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            optimizeHtmlCodeCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            optimizeHtmlCodeCheckBox.Properties.Appearance.Options.UseFont = true;
            optimizeHtmlCodeCheckBox.Properties.Appearance.Options.UseForeColor = true;
            optimizeHtmlCodeCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            optimizeHtmlCodeCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            optimizeHtmlCodeCheckBox.Properties.AutoWidth = true;
            optimizeHtmlCodeCheckBox.Properties.Caption = "HTML-Code optimieren";
            myNormalTablePanel1.SetRow(optimizeHtmlCodeCheckBox, 0);
            optimizeHtmlCodeCheckBox.Size = new System.Drawing.Size(161, 17);
            optimizeHtmlCodeCheckBox.TabIndex = 10;
            // 
            // compressCssInlineCheckEdit
            // 
            myNormalTablePanel1.SetColumn(compressCssInlineCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(compressCssInlineCheckEdit, 4);
            compressCssInlineCheckEdit.Location = new System.Drawing.Point(0, 92);
            compressCssInlineCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            compressCssInlineCheckEdit.Name = "compressCssInlineCheckEdit";
            compressCssInlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            compressCssInlineCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            compressCssInlineCheckEdit.Properties.Appearance.Options.UseFont = true;
            compressCssInlineCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            compressCssInlineCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            compressCssInlineCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            compressCssInlineCheckEdit.Properties.AutoWidth = true;
            compressCssInlineCheckEdit.Properties.Caption = "Inline-CSS komprimieren";
            myNormalTablePanel1.SetRow(compressCssInlineCheckEdit, 4);
            compressCssInlineCheckEdit.Size = new System.Drawing.Size(166, 17);
            compressCssInlineCheckEdit.TabIndex = 14;
            // 
            // compressJavaScriptInlineCheckEdit
            // 
            myNormalTablePanel1.SetColumn(compressJavaScriptInlineCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(compressJavaScriptInlineCheckEdit, 4);
            compressJavaScriptInlineCheckEdit.Location = new System.Drawing.Point(0, 115);
            compressJavaScriptInlineCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            compressJavaScriptInlineCheckEdit.Name = "compressJavaScriptInlineCheckEdit";
            compressJavaScriptInlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            compressJavaScriptInlineCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            compressJavaScriptInlineCheckEdit.Properties.Appearance.Options.UseFont = true;
            compressJavaScriptInlineCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            compressJavaScriptInlineCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            compressJavaScriptInlineCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            compressJavaScriptInlineCheckEdit.Properties.AutoWidth = true;
            compressJavaScriptInlineCheckEdit.Properties.Caption = "Inline-JavaScript komprimieren";
            myNormalTablePanel1.SetRow(compressJavaScriptInlineCheckEdit, 5);
            compressJavaScriptInlineCheckEdit.Size = new System.Drawing.Size(202, 17);
            compressJavaScriptInlineCheckEdit.TabIndex = 15;
            // 
            // compressJavaScriptFilesCheckEdit
            // 
            myNormalTablePanel1.SetColumn(compressJavaScriptFilesCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(compressJavaScriptFilesCheckEdit, 4);
            compressJavaScriptFilesCheckEdit.Location = new System.Drawing.Point(0, 46);
            compressJavaScriptFilesCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            compressJavaScriptFilesCheckEdit.Name = "compressJavaScriptFilesCheckEdit";
            compressJavaScriptFilesCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            compressJavaScriptFilesCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            compressJavaScriptFilesCheckEdit.Properties.Appearance.Options.UseFont = true;
            compressJavaScriptFilesCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            compressJavaScriptFilesCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            compressJavaScriptFilesCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            compressJavaScriptFilesCheckEdit.Properties.AutoWidth = true;
            compressJavaScriptFilesCheckEdit.Properties.Caption = "JavaScript-Dateien komprimieren";
            myNormalTablePanel1.SetRow(compressJavaScriptFilesCheckEdit, 2);
            compressJavaScriptFilesCheckEdit.Size = new System.Drawing.Size(216, 17);
            compressJavaScriptFilesCheckEdit.TabIndex = 12;
            // 
            // compressCssFilesCheckEdit
            // 
            myNormalTablePanel1.SetColumn(compressCssFilesCheckEdit, 0);
            myNormalTablePanel1.SetColumnSpan(compressCssFilesCheckEdit, 4);
            compressCssFilesCheckEdit.Location = new System.Drawing.Point(0, 23);
            compressCssFilesCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            compressCssFilesCheckEdit.Name = "compressCssFilesCheckEdit";
            compressCssFilesCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            compressCssFilesCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            compressCssFilesCheckEdit.Properties.Appearance.Options.UseFont = true;
            compressCssFilesCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            compressCssFilesCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            compressCssFilesCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            compressCssFilesCheckEdit.Properties.AutoWidth = true;
            compressCssFilesCheckEdit.Properties.Caption = "CSS-Dateien komprimieren";
            myNormalTablePanel1.SetRow(compressCssFilesCheckEdit, 1);
            compressCssFilesCheckEdit.Size = new System.Drawing.Size(180, 17);
            compressCssFilesCheckEdit.TabIndex = 11;
            // 
            // encodingComboBoxEdit
            // 
            myNormalTablePanel1.SetColumn(encodingComboBoxEdit, 1);
            encodingComboBoxEdit.DisplayMember = null;
            encodingComboBoxEdit.Location = new System.Drawing.Point(71, 157);
            encodingComboBoxEdit.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            encodingComboBoxEdit.MaxWidth = 0;
            encodingComboBoxEdit.MinWidth = 0;
            encodingComboBoxEdit.Name = "encodingComboBoxEdit";
            encodingComboBoxEdit.Properties.AllowFocused = false;
            encodingComboBoxEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            encodingComboBoxEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            encodingComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            encodingComboBoxEdit.Properties.Appearance.Options.UseForeColor = true;
            encodingComboBoxEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            encodingComboBoxEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            encodingComboBoxEdit.Properties.AutoHeight = false;
            encodingComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            encodingComboBoxEdit.Properties.DropDownRows = 20;
            encodingComboBoxEdit.Properties.NullValuePrompt = null;
            encodingComboBoxEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            encodingComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            myNormalTablePanel1.SetRow(encodingComboBoxEdit, 7);
            encodingComboBoxEdit.Size = new System.Drawing.Size(98, 30);
            encodingComboBoxEdit.TabIndex = 18;
            encodingComboBoxEdit.SelectedIndexChanged += encodingComboBoxEdit_SelectedIndexChanged;
            // 
            // writeBomCheckEdit
            // 
            myNormalTablePanel1.SetColumn(writeBomCheckEdit, 2);
            myNormalTablePanel1.SetColumnSpan(writeBomCheckEdit, 2);
            writeBomCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            writeBomCheckEdit.Location = new System.Drawing.Point(175, 157);
            writeBomCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            writeBomCheckEdit.Name = "writeBomCheckEdit";
            writeBomCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            writeBomCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            writeBomCheckEdit.Properties.Appearance.Options.UseFont = true;
            writeBomCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            writeBomCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            writeBomCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            writeBomCheckEdit.Properties.AutoWidth = true;
            writeBomCheckEdit.Properties.Caption = "BOM schreiben";
            myNormalTablePanel1.SetRow(writeBomCheckEdit, 7);
            writeBomCheckEdit.Size = new System.Drawing.Size(113, 30);
            writeBomCheckEdit.TabIndex = 19;
            writeBomCheckEdit.CheckedChanged += writeBomCheckEdit_CheckedChanged;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F) });
            myNormalTablePanel1.Controls.Add(labelTextFileEncoding);
            myNormalTablePanel1.Controls.Add(encodingComboBoxEdit);
            myNormalTablePanel1.Controls.Add(optimizeHtmlCodeCheckBox);
            myNormalTablePanel1.Controls.Add(compressHtmlFilesCheckEdit);
            myNormalTablePanel1.Controls.Add(compressCssFilesCheckEdit);
            myNormalTablePanel1.Controls.Add(compressJavaScriptFilesCheckEdit);
            myNormalTablePanel1.Controls.Add(lineEncoding);
            myNormalTablePanel1.Controls.Add(writeBomCheckEdit);
            myNormalTablePanel1.Controls.Add(compressCssInlineCheckEdit);
            myNormalTablePanel1.Controls.Add(compressJavaScriptInlineCheckEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(290, 246);
            myNormalTablePanel1.TabIndex = 20;
            // 
            // EditWebSettingsEncodingControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "EditWebSettingsEncodingControl";
            Size = new System.Drawing.Size(290, 246);
            ((System.ComponentModel.ISupportInitialize)compressHtmlFilesCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)optimizeHtmlCodeCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)compressCssInlineCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)compressJavaScriptInlineCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)compressJavaScriptFilesCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)compressCssFilesCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)encodingComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)writeBomCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.General.LineUserControl lineEncoding;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit compressHtmlFilesCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelTextFileEncoding;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit optimizeHtmlCodeCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit compressCssInlineCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit compressJavaScriptInlineCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit compressJavaScriptFilesCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit compressCssFilesCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit encodingComboBoxEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit writeBomCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
