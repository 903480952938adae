using System.ComponentModel;
using System.Windows.Forms;

namespace NorvoFen.Main.Pages.ProjectFolder;

public partial class ProjectFolderExtendedContentControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit objectIDPrefixComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl templatePageSelectControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit addNewArticleCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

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
            this.objectIDPrefixComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.templatePageSelectControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
            this.addNewArticleCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addNewArticleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // objectIDPrefixComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.objectIDPrefixComboBox, 0);
            this.objectIDPrefixComboBox.DisplayMember = null;
            this.objectIDPrefixComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.objectIDPrefixComboBox.Location = new System.Drawing.Point(0, 20);
            this.objectIDPrefixComboBox.MaxWidth = 0;
            this.objectIDPrefixComboBox.MinWidth = 0;
            this.objectIDPrefixComboBox.Name = "objectIDPrefixComboBox";
            this.objectIDPrefixComboBox.Properties.AllowFocused = false;
            this.objectIDPrefixComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.objectIDPrefixComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.objectIDPrefixComboBox.Properties.Appearance.Options.UseFont = true;
            this.objectIDPrefixComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.objectIDPrefixComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.objectIDPrefixComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.objectIDPrefixComboBox.Properties.AutoHeight = false;
            this.objectIDPrefixComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.objectIDPrefixComboBox.Properties.DropDownRows = 20;
            this.objectIDPrefixComboBox.Properties.NullValuePrompt = null;
            this.objectIDPrefixComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.objectIDPrefixComboBox, 1);
            this.objectIDPrefixComboBox.Size = new System.Drawing.Size(308, 30);
            this.objectIDPrefixComboBox.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(0, 0);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            this.labelControl9.Name = "labelControl9";
            this.myNormalTablePanel1.SetRow(this.labelControl9, 0);
            this.labelControl9.Size = new System.Drawing.Size(95, 17);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Objekt-ID-Präfix:";
            // 
            // myLabelControl1
            // 
            this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl1.Appearance.Options.UseFont = true;
            this.myLabelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
            this.myLabelControl1.IsGrayed = false;
            this.myLabelControl1.Location = new System.Drawing.Point(0, 57);
            this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            this.myLabelControl1.Name = "myLabelControl1";
            this.myNormalTablePanel1.SetRow(this.myLabelControl1, 2);
            this.myLabelControl1.Size = new System.Drawing.Size(140, 17);
            this.myLabelControl1.TabIndex = 2;
            this.myLabelControl1.Text = "Vorlage für neue Seiten:";
            // 
            // templatePageSelectControl
            // 
            this.templatePageSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.templatePageSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.templatePageSelectControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.templatePageSelectControl.Appearance.Options.UseBackColor = true;
            this.templatePageSelectControl.Appearance.Options.UseFont = true;
            this.templatePageSelectControl.Appearance.Options.UseForeColor = true;
            this.templatePageSelectControl.AutoScrollPositionX = 0;
            this.templatePageSelectControl.AutoScrollPositionY = 0;
            this.templatePageSelectControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.templatePageSelectControl, 0);
            this.templatePageSelectControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.templatePageSelectControl.IsModified = true;
            this.templatePageSelectControl.Location = new System.Drawing.Point(0, 77);
            this.templatePageSelectControl.Margin = new System.Windows.Forms.Padding(0);
            this.templatePageSelectControl.Name = "templatePageSelectControl";
            this.templatePageSelectControl.NullValuePrompt = "Klick zum URL auswählen";
            this.myNormalTablePanel1.SetRow(this.templatePageSelectControl, 3);
            this.templatePageSelectControl.Size = new System.Drawing.Size(308, 30);
            this.templatePageSelectControl.TabIndex = 3;
            // 
            // addNewArticleCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.addNewArticleCheckEdit, 0);
            this.addNewArticleCheckEdit.Location = new System.Drawing.Point(0, 114);
            this.addNewArticleCheckEdit.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.addNewArticleCheckEdit.Name = "addNewArticleCheckEdit";
            this.addNewArticleCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.addNewArticleCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.addNewArticleCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.addNewArticleCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.addNewArticleCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.addNewArticleCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.addNewArticleCheckEdit.Properties.AutoWidth = true;
            this.addNewArticleCheckEdit.Properties.Caption = "Platzhalter-Artikel auf neuen Seiten einfügen";
            this.myNormalTablePanel1.SetRow(this.addNewArticleCheckEdit, 4);
            this.addNewArticleCheckEdit.Size = new System.Drawing.Size(279, 17);
            this.addNewArticleCheckEdit.TabIndex = 4;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl9);
            this.myNormalTablePanel1.Controls.Add(this.objectIDPrefixComboBox);
            this.myNormalTablePanel1.Controls.Add(this.addNewArticleCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
            this.myNormalTablePanel1.Controls.Add(this.templatePageSelectControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(308, 131);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // ProjectFolderExtendedContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProjectFolderExtendedContentControl";
            this.Size = new System.Drawing.Size(308, 131);
            ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addNewArticleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion
}
