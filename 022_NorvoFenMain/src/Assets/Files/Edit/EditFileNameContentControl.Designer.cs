using System.Windows.Forms;
namespace NorvoFen.Main.Assets.Files.Edit;

partial class EditFileNameContentControl
{
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null)) {
            this.components.Dispose();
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
        descriptionTextBox = new ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
        nameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        labelControl30 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        labelControl22 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)descriptionTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // descriptionTextBox
        // 
        myNormalTablePanel1.SetColumn(descriptionTextBox, 1);
        descriptionTextBox.Dock = DockStyle.Fill;
        descriptionTextBox.Location = new System.Drawing.Point(88, 36);
        descriptionTextBox.Margin = new Padding(0);
        descriptionTextBox.Name = "descriptionTextBox";
        descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        descriptionTextBox.Properties.Appearance.Options.UseFont = true;
        descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
        descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        descriptionTextBox.Properties.NullValuePrompt = null;
        descriptionTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(descriptionTextBox, 1);
        descriptionTextBox.Size = new System.Drawing.Size(212, 82);
        descriptionTextBox.TabIndex = 7;
        // 
        // nameTextBox
        // 
        myNormalTablePanel1.SetColumn(nameTextBox, 1);
        nameTextBox.Dock = DockStyle.Fill;
        nameTextBox.Location = new System.Drawing.Point(88, 0);
        nameTextBox.Margin = new Padding(0, 0, 0, 6);
        nameTextBox.Name = "nameTextBox";
        nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        nameTextBox.Properties.Appearance.Options.UseFont = true;
        nameTextBox.Properties.Appearance.Options.UseForeColor = true;
        nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        nameTextBox.Properties.AutoHeight = false;
        nameTextBox.Properties.NullValuePrompt = null;
        nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(nameTextBox, 0);
        nameTextBox.Size = new System.Drawing.Size(212, 30);
        nameTextBox.TabIndex = 5;
        // 
        // labelControl30
        // 
        labelControl30.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        labelControl30.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl30.Appearance.Options.UseFont = true;
        labelControl30.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl30, 0);
        labelControl30.IsGrayed = false;
        labelControl30.Location = new System.Drawing.Point(0, 40);
        labelControl30.Margin = new Padding(0, 0, 7, 0);
        labelControl30.Name = "labelControl30";
        myNormalTablePanel1.SetRow(labelControl30, 1);
        labelControl30.Size = new System.Drawing.Size(81, 17);
        labelControl30.TabIndex = 6;
        labelControl30.Text = "&Beschreibung:";
        // 
        // labelControl22
        // 
        labelControl22.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl22.Appearance.Options.UseFont = true;
        labelControl22.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl22, 0);
        labelControl22.IsGrayed = false;
        labelControl22.Location = new System.Drawing.Point(0, 6);
        labelControl22.Margin = new Padding(0, 0, 7, 0);
        labelControl22.Name = "labelControl22";
        myNormalTablePanel1.SetRow(labelControl22, 0);
        labelControl22.Size = new System.Drawing.Size(38, 17);
        labelControl22.TabIndex = 4;
        labelControl22.Text = "&Name:";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Controls.Add(labelControl22);
        myNormalTablePanel1.Controls.Add(labelControl30);
        myNormalTablePanel1.Controls.Add(nameTextBox);
        myNormalTablePanel1.Controls.Add(descriptionTextBox);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new System.Drawing.Size(300, 118);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // EditFileNameContentControl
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
        Margin = new Padding(0);
        Name = "EditFileNameContentControl";
        Size = new System.Drawing.Size(300, 118);
        ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)descriptionTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit descriptionTextBox;
    private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl30;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl22;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
