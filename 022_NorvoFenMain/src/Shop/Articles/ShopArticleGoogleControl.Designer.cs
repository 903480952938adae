using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;

namespace NorvoFen.Main.Shop.Articles
{
    partial class ShopArticleGoogleControl
    {
        private System.ComponentModel.IContainer components = null;

        private MyLabelControl myLabelControl1;
        private MyLabelControl label1;
        private LegalEntitySwitchControl descriptionLegalEntityControl;
        private LegalEntitySwitchControl nameLegalEntityControl;
        private MyTextEdit nameTextBox;
        private MyMemoEdit descriptionTextBox;
        private global::NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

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
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.descriptionLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            this.nameLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 40);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 1);
            this.myLabelControl1.Size = new System.Drawing.Size(81, 17);
            this.myLabelControl1.TabIndex = 3;
            this.myLabelControl1.Text = "Beschreibung:";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(27, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Titel:";
            // 
            // descriptionLegalEntityControl
            // 
            this.descriptionLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.descriptionLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.descriptionLegalEntityControl.Appearance.Options.UseBackColor = true;
            this.descriptionLegalEntityControl.Appearance.Options.UseFont = true;
            this.descriptionLegalEntityControl.Appearance.Options.UseForeColor = true;
            this.descriptionLegalEntityControl.AutoScrollPositionX = 0;
            this.descriptionLegalEntityControl.AutoScrollPositionY = 0;
            this.descriptionLegalEntityControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.descriptionLegalEntityControl, 2);
            this.descriptionLegalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionLegalEntityControl.Location = new System.Drawing.Point(345, 36);
            this.descriptionLegalEntityControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.descriptionLegalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.descriptionLegalEntityControl.MinimumSize = new System.Drawing.Size(70, 26);
            this.descriptionLegalEntityControl.Name = "descriptionLegalEntityControl";
            this.myNormalTablePanel1.SetRow(this.descriptionLegalEntityControl, 1);
            this.descriptionLegalEntityControl.Size = new System.Drawing.Size(70, 26);
            this.descriptionLegalEntityControl.TabIndex = 5;
            // 
            // nameLegalEntityControl
            // 
            this.nameLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.nameLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            this.nameLegalEntityControl.Appearance.Options.UseFont = true;
            this.nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            this.nameLegalEntityControl.AutoScrollPositionX = 0;
            this.nameLegalEntityControl.AutoScrollPositionY = 0;
            this.nameLegalEntityControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.nameLegalEntityControl, 2);
            this.nameLegalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameLegalEntityControl.Location = new System.Drawing.Point(345, 0);
            this.nameLegalEntityControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.nameLegalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.nameLegalEntityControl.MinimumSize = new System.Drawing.Size(70, 26);
            this.nameLegalEntityControl.Name = "nameLegalEntityControl";
            this.myNormalTablePanel1.SetRow(this.nameLegalEntityControl, 0);
            this.nameLegalEntityControl.Size = new System.Drawing.Size(70, 26);
            this.nameLegalEntityControl.TabIndex = 2;
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(88, 0);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Titel";
            this.nameTextBox.Properties.ShowNullValuePrompt = (DevExpress.XtraEditors.ShowNullValuePromptOptions)(DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly);
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(253, 30);
            this.nameTextBox.TabIndex = 1;
            // 
            // descriptionTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.descriptionTextBox, 1);
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.Location = new System.Drawing.Point(88, 36);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.descriptionTextBox.Properties.Appearance.Options.UseFont = true;
            this.descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.descriptionTextBox.Properties.HideSelection = false;
            this.descriptionTextBox.Properties.NullValuePrompt = null;
            this.descriptionTextBox.Properties.ShowNullValuePrompt = (DevExpress.XtraEditors.ShowNullValuePromptOptions)(DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly);
            this.myNormalTablePanel1.SetRow(this.descriptionTextBox, 1);
            this.descriptionTextBox.Size = new System.Drawing.Size(253, 174);
            this.descriptionTextBox.TabIndex = 4;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.nameLegalEntityControl);
            this.myNormalTablePanel1.Controls.Add(this.descriptionLegalEntityControl);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Controls.Add(this.descriptionTextBox);
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(415, 231);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopArticleGoogleControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ShopArticleGoogleControl";
            this.Size = new System.Drawing.Size(415, 231);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
