using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.Categories
{
    partial class ShopCategoryGoogleControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
        private NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl descriptionLegalEntityControl;
        private NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl nameLegalEntityControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit descriptionTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            descriptionLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            nameLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.Dock = DockStyle.Top;
            myLabelControl1.ImeMode = ImeMode.NoControl;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(0, 39);
            myLabelControl1.Margin = new Padding(0, 3, 7, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 1);
            myLabelControl1.Size = new Size(81, 17);
            myLabelControl1.TabIndex = 3;
            myLabelControl1.Text = "Beschreibung:";
            // 
            // label1
            // 
            label1.Appearance.Font = new Font("Segoe UI", 10F);
            label1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label1, 0);
            label1.ImeMode = ImeMode.NoControl;
            label1.IsGrayed = false;
            label1.Location = new Point(0, 6);
            label1.Margin = new Padding(0, 3, 7, 3);
            label1.Name = "label1";
            myNormalTablePanel1.SetRow(label1, 0);
            label1.Size = new Size(27, 17);
            label1.TabIndex = 0;
            label1.Text = "Titel:";
            // 
            // descriptionLegalEntityControl
            // 
            descriptionLegalEntityControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            descriptionLegalEntityControl.Appearance.Font = new Font("Segoe UI", 10F);
            descriptionLegalEntityControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            descriptionLegalEntityControl.Appearance.Options.UseBackColor = true;
            descriptionLegalEntityControl.Appearance.Options.UseFont = true;
            descriptionLegalEntityControl.Appearance.Options.UseForeColor = true;
            descriptionLegalEntityControl.AutoScrollPositionX = 0;
            descriptionLegalEntityControl.AutoScrollPositionY = 0;
            descriptionLegalEntityControl.AutoSize = true;
            myNormalTablePanel1.SetColumn(descriptionLegalEntityControl, 2);
            descriptionLegalEntityControl.Dock = DockStyle.Top;
            descriptionLegalEntityControl.Location = new Point(368, 36);
            descriptionLegalEntityControl.Margin = new Padding(0);
            descriptionLegalEntityControl.MaximumSize = new Size(3584, 26);
            descriptionLegalEntityControl.MinimumSize = new Size(70, 26);
            descriptionLegalEntityControl.Name = "descriptionLegalEntityControl";
            myNormalTablePanel1.SetRow(descriptionLegalEntityControl, 1);
            descriptionLegalEntityControl.Size = new Size(70, 26);
            descriptionLegalEntityControl.TabIndex = 5;
            // 
            // nameLegalEntityControl
            // 
            nameLegalEntityControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            nameLegalEntityControl.Appearance.Font = new Font("Segoe UI", 10F);
            nameLegalEntityControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            nameLegalEntityControl.Appearance.Options.UseBackColor = true;
            nameLegalEntityControl.Appearance.Options.UseFont = true;
            nameLegalEntityControl.Appearance.Options.UseForeColor = true;
            nameLegalEntityControl.AutoScrollPositionX = 0;
            nameLegalEntityControl.AutoScrollPositionY = 0;
            nameLegalEntityControl.AutoSize = true;
            myNormalTablePanel1.SetColumn(nameLegalEntityControl, 2);
            nameLegalEntityControl.Dock = DockStyle.Top;
            nameLegalEntityControl.Location = new Point(368, 0);
            nameLegalEntityControl.Margin = new Padding(0, 0, 0, 6);
            nameLegalEntityControl.MaximumSize = new Size(3584, 26);
            nameLegalEntityControl.MinimumSize = new Size(70, 26);
            nameLegalEntityControl.Name = "nameLegalEntityControl";
            myNormalTablePanel1.SetRow(nameLegalEntityControl, 0);
            nameLegalEntityControl.Size = new Size(70, 26);
            nameLegalEntityControl.TabIndex = 2;
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 1);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new Point(88, 0);
            nameTextBox.Margin = new Padding(0, 0, 4, 6);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = "Titel";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new Size(276, 30);
            nameTextBox.TabIndex = 1;
            // 
            // descriptionTextBox
            // 
            myNormalTablePanel1.SetColumn(descriptionTextBox, 1);
            descriptionTextBox.Dock = DockStyle.Fill;
            descriptionTextBox.Location = new Point(88, 36);
            descriptionTextBox.Margin = new Padding(0, 0, 4, 0);
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            descriptionTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            descriptionTextBox.Properties.Appearance.Options.UseFont = true;
            descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
            descriptionTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            descriptionTextBox.Properties.HideSelection = false;
            descriptionTextBox.Properties.NullValuePrompt = null;
            descriptionTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel1.SetRow(descriptionTextBox, 1);
            descriptionTextBox.Size = new Size(276, 174);
            descriptionTextBox.TabIndex = 4;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel1.Controls.Add(label1);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(descriptionLegalEntityControl);
            myNormalTablePanel1.Controls.Add(descriptionTextBox);
            myNormalTablePanel1.Controls.Add(nameLegalEntityControl);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(438, 210);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopCategoryGoogleControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new Padding(0);
            Name = "ShopCategoryGoogleControl";
            Size = new Size(438, 210);
            ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
