using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;

namespace NorvoFen.Main.Assets.Images.Edit
{
    partial class EditImagePropertiesNameContentControl
    {
        private System.ComponentModel.IContainer components = null;

        private MyLabelControl outputFileNameLabel;
        private MyTextEdit outputFileNameTextBox;
        private BrowserBasedHtmlEditor descriptionTextBox;
        private MyTextEdit altTextTextEdit;
        private MyComboBoxEdit languageComboBoxEdit;
        private MyLabelControl labelControl30;
        private MyLabelControl labelControl22;
        private MyNormalTablePanel myNormalTablePanel1;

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
            outputFileNameLabel = new MyLabelControl();
            outputFileNameTextBox = new MyTextEdit();
            descriptionTextBox = new BrowserBasedHtmlEditor();
            altTextTextEdit = new MyTextEdit();
            languageComboBoxEdit = new MyComboBoxEdit();
            labelControl30 = new MyLabelControl();
            labelControl22 = new MyLabelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)outputFileNameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)outputFileNameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)altTextTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)altTextTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)languageComboBoxEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // outputFileNameLabel
            // 
            outputFileNameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            outputFileNameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            outputFileNameLabel.Appearance.Options.UseFont = true;
            outputFileNameLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(outputFileNameLabel, 0);
            outputFileNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
            outputFileNameLabel.IsGrayed = false;
            outputFileNameLabel.Location = new System.Drawing.Point(0, 0);
            outputFileNameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            outputFileNameLabel.Name = "outputFileNameLabel";
            myNormalTablePanel1.SetRow(outputFileNameLabel, 0);
            outputFileNameLabel.Size = new System.Drawing.Size(65, 36);
            outputFileNameLabel.TabIndex = 9;
            outputFileNameLabel.Tag = "";
            outputFileNameLabel.Text = "&Dateiname:";
            // 
            // outputFileNameTextBox
            // 
            myNormalTablePanel1.SetColumn(outputFileNameTextBox, 1);
            myNormalTablePanel1.SetColumnSpan(outputFileNameTextBox, 2);
            outputFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            outputFileNameTextBox.EditValue = "";
            outputFileNameTextBox.Location = new System.Drawing.Point(88, 0);
            outputFileNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            outputFileNameTextBox.Name = "outputFileNameTextBox";
            outputFileNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            outputFileNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            outputFileNameTextBox.Properties.Appearance.Options.UseFont = true;
            outputFileNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            outputFileNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            outputFileNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            outputFileNameTextBox.Properties.AutoHeight = false;
            outputFileNameTextBox.Properties.NullValuePrompt = null;
            outputFileNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(outputFileNameTextBox, 0);
            outputFileNameTextBox.Size = new System.Drawing.Size(297, 30);
            outputFileNameTextBox.TabIndex = 10;
            outputFileNameTextBox.Tag = "";
            outputFileNameTextBox.Leave += outputFileNameTextBox_Leave;
            // 
            // descriptionTextBox
            // 
            descriptionTextBox.ArticleID = 0;
            myNormalTablePanel1.SetColumn(descriptionTextBox, 1);
            myNormalTablePanel1.SetColumnSpan(descriptionTextBox, 2);
            descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            descriptionTextBox.FieldDefinition = null;
            descriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            descriptionTextBox.FontsChanged = false;
            descriptionTextBox.IsFormMainWindow = false;
            descriptionTextBox.IsModified = false;
            descriptionTextBox.Location = new System.Drawing.Point(88, 72);
            descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            descriptionTextBox.MinimalEditor = true;
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Padding = new System.Windows.Forms.Padding(1);
            myNormalTablePanel1.SetRow(descriptionTextBox, 2);
            descriptionTextBox.Size = new System.Drawing.Size(297, 112);
            descriptionTextBox.TabIndex = 14;
            // 
            // altTextTextEdit
            // 
            myNormalTablePanel1.SetColumn(altTextTextEdit, 1);
            myNormalTablePanel1.SetColumnSpan(altTextTextEdit, 2);
            altTextTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            altTextTextEdit.Location = new System.Drawing.Point(88, 36);
            altTextTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            altTextTextEdit.Name = "altTextTextEdit";
            altTextTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            altTextTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            altTextTextEdit.Properties.Appearance.Options.UseFont = true;
            altTextTextEdit.Properties.Appearance.Options.UseForeColor = true;
            altTextTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            altTextTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            altTextTextEdit.Properties.AutoHeight = false;
            altTextTextEdit.Properties.NullValuePrompt = null;
            altTextTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(altTextTextEdit, 1);
            altTextTextEdit.Size = new System.Drawing.Size(297, 30);
            altTextTextEdit.TabIndex = 12;
            // 
            // languageComboBoxEdit
            // 
            myNormalTablePanel1.SetColumn(languageComboBoxEdit, 2);
            languageComboBoxEdit.DisplayMember = null;
            languageComboBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            languageComboBoxEdit.Location = new System.Drawing.Point(306, 190);
            languageComboBoxEdit.Margin = new System.Windows.Forms.Padding(0);
            languageComboBoxEdit.Name = "languageComboBoxEdit";
            languageComboBoxEdit.Properties.AllowFocused = false;
            languageComboBoxEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            languageComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            languageComboBoxEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            languageComboBoxEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            languageComboBoxEdit.Properties.AutoHeight = false;
            languageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            languageComboBoxEdit.Properties.DropDownRows = 20;
            languageComboBoxEdit.Properties.NullValuePrompt = null;
            languageComboBoxEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            languageComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            myNormalTablePanel1.SetRow(languageComboBoxEdit, 3);
            languageComboBoxEdit.Size = new System.Drawing.Size(79, 30);
            languageComboBoxEdit.TabIndex = 15;
            languageComboBoxEdit.SelectedIndexChanged += languageComboBoxEdit_SelectedIndexChanged;
            // 
            // labelControl30
            // 
            labelControl30.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            labelControl30.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl30.Appearance.Options.UseFont = true;
            labelControl30.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl30, 0);
            labelControl30.Dock = System.Windows.Forms.DockStyle.Top;
            labelControl30.IsGrayed = false;
            labelControl30.Location = new System.Drawing.Point(0, 75);
            labelControl30.Margin = new System.Windows.Forms.Padding(0, 3, 7, 0);
            labelControl30.Name = "labelControl30";
            myNormalTablePanel1.SetRow(labelControl30, 2);
            labelControl30.Size = new System.Drawing.Size(81, 17);
            labelControl30.TabIndex = 13;
            labelControl30.Text = "&Beschreibung:";
            // 
            // labelControl22
            // 
            labelControl22.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            labelControl22.Appearance.Options.UseFont = true;
            labelControl22.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(labelControl22, 0);
            labelControl22.Dock = System.Windows.Forms.DockStyle.Left;
            labelControl22.IsGrayed = false;
            labelControl22.Location = new System.Drawing.Point(0, 36);
            labelControl22.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            labelControl22.Name = "labelControl22";
            myNormalTablePanel1.SetRow(labelControl22, 1);
            labelControl22.Size = new System.Drawing.Size(47, 36);
            labelControl22.TabIndex = 11;
            labelControl22.Text = "&Alt-Text:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 90F) });
            myNormalTablePanel1.Controls.Add(languageComboBoxEdit);
            myNormalTablePanel1.Controls.Add(outputFileNameLabel);
            myNormalTablePanel1.Controls.Add(labelControl22);
            myNormalTablePanel1.Controls.Add(labelControl30);
            myNormalTablePanel1.Controls.Add(descriptionTextBox);
            myNormalTablePanel1.Controls.Add(outputFileNameTextBox);
            myNormalTablePanel1.Controls.Add(altTextTextEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(385, 220);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // EditImagePropertiesNameContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "EditImagePropertiesNameContentControl";
            Size = new System.Drawing.Size(385, 220);
            ((System.ComponentModel.ISupportInitialize)outputFileNameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)outputFileNameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)altTextTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)altTextTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)languageComboBoxEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
