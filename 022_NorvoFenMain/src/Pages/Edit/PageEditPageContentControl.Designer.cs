namespace NorvoFen.Main.Pages.Edit
{
    partial class PageEditPageContentControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.templateFilesSelectControl = new NorvoFen.Main.Pages.TemplateFileSelection.PageTemplateFilesSelectControl();
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.templateFilesSelectionLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl22 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.urlEnterControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl();
            this.labelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // templateFilesSelectControl
            // 
            this.myNormalTablePanel1.SetColumn(this.templateFilesSelectControl, 1);
            this.templateFilesSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateFilesSelectControl.Location = new System.Drawing.Point(69, 36);
            this.templateFilesSelectControl.Name = "templateFilesSelectControl";
            this.myNormalTablePanel1.SetRow(this.templateFilesSelectControl, 1);
            this.templateFilesSelectControl.SelectedIndex = -1;
            this.templateFilesSelectControl.Size = new System.Drawing.Size(371, 242);
            this.templateFilesSelectControl.TabIndex = 17;
            this.templateFilesSelectControl.ItemSelected += new System.EventHandler<NorvoFen.Main.Pages.TemplateFileSelection.PageTemplateFileSelectedEventArgs>(this.templateFilesSelectControl_ItemSelected);
            this.templateFilesSelectControl.ItemDoubleClicked += new System.EventHandler<NorvoFen.Main.Pages.TemplateFileSelection.PageTemplateFileSelectedEventArgs>(this.templateFilesSelectControl_ItemDoubleClicked);
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(69, 0);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.MaxLength = 255;
            this.nameTextBox.Properties.NullValuePrompt = null;
            this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(371, 30);
            this.nameTextBox.TabIndex = 14;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // templateFilesSelectionLabel
            // 
            this.templateFilesSelectionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.templateFilesSelectionLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.templateFilesSelectionLabel.Appearance.Options.UseFont = true;
            this.templateFilesSelectionLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.templateFilesSelectionLabel, 0);
            this.templateFilesSelectionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateFilesSelectionLabel.IsGrayed = false;
            this.templateFilesSelectionLabel.Location = new System.Drawing.Point(0, 39);
            this.templateFilesSelectionLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.templateFilesSelectionLabel.Name = "templateFilesSelectionLabel";
            this.myNormalTablePanel1.SetRow(this.templateFilesSelectionLabel, 1);
            this.templateFilesSelectionLabel.Size = new System.Drawing.Size(62, 17);
            this.templateFilesSelectionLabel.TabIndex = 12;
            this.templateFilesSelectionLabel.Text = "&Seitentyp:";
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl22.Appearance.Options.UseFont = true;
            this.labelControl22.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl22, 0);
            this.labelControl22.IsGrayed = false;
            this.labelControl22.Location = new System.Drawing.Point(0, 6);
            this.labelControl22.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl22.Name = "labelControl22";
            this.myNormalTablePanel1.SetRow(this.labelControl22, 0);
            this.labelControl22.Size = new System.Drawing.Size(38, 17);
            this.labelControl22.TabIndex = 13;
            this.labelControl22.Text = "&Name:";
            // 
            // urlEnterControl
            // 
            this.urlEnterControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.urlEnterControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.urlEnterControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.urlEnterControl.Appearance.Options.UseBackColor = true;
            this.urlEnterControl.Appearance.Options.UseFont = true;
            this.urlEnterControl.Appearance.Options.UseForeColor = true;
            this.urlEnterControl.AutoScrollPositionX = 0;
            this.urlEnterControl.AutoScrollPositionY = 0;
            this.urlEnterControl.AutoSize = true;
            this.myNormalTablePanel1.SetColumn(this.urlEnterControl, 1);
            this.urlEnterControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.urlEnterControl.IsModified = true;
            this.urlEnterControl.Location = new System.Drawing.Point(69, 298);
            this.urlEnterControl.Margin = new System.Windows.Forms.Padding(0);
            this.urlEnterControl.Name = "urlEnterControl";
            this.urlEnterControl.NullValuePrompt = "Klick zum URL auswählen";
            this.myNormalTablePanel1.SetRow(this.urlEnterControl, 4);
            this.urlEnterControl.Size = new System.Drawing.Size(371, 30);
            this.urlEnterControl.TabIndex = 16;
            this.urlEnterControl.ValueChanged += new System.EventHandler(this.urlEnterControl_ValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.IsGrayed = false;
            this.labelControl4.Location = new System.Drawing.Point(0, 304);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.labelControl4.Name = "labelControl4";
            this.myNormalTablePanel1.SetRow(this.labelControl4, 4);
            this.labelControl4.Size = new System.Drawing.Size(62, 17);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "Umleitung:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl4);
            this.myNormalTablePanel1.Controls.Add(this.urlEnterControl);
            this.myNormalTablePanel1.Controls.Add(this.templateFilesSelectControl);
            this.myNormalTablePanel1.Controls.Add(this.labelControl22);
            this.myNormalTablePanel1.Controls.Add(this.templateFilesSelectionLabel);
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(440, 328);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // PageEditPageContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "PageEditPageContentControl";
            this.Size = new System.Drawing.Size(440, 328);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private NorvoFen.Main.Pages.TemplateFileSelection.PageTemplateFilesSelectControl templateFilesSelectControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl templateFilesSelectionLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl22;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterUserControl urlEnterControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
