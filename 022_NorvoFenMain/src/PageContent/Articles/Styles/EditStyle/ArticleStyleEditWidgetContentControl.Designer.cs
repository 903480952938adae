namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle;

partial class ArticleStyleEditWidgetContentControl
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

    private void InitializeComponent()
    {
        this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        this.uiNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        this.labelControl13 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.hideHeadlineCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.hideMainLabelCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.nameRequiredCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.rootCategoryComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.categoryComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.styleFieldsEditControl = new NorvoFen.Main.PageContent.Articles.Styles.EditStyleField.ArticleStyleFieldsEditUserControl();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.hideHeadlineCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.hideMainLabelCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nameRequiredCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rootCategoryComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // nameTextBox
        // 
        this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
        this.nameTextBox.Location = new System.Drawing.Point(98, 0);
        this.nameTextBox.Name = "nameTextBox";
        this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.nameTextBox.Properties.Appearance.Options.UseFont = true;
        this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.nameTextBox.Properties.AutoHeight = false;
        this.nameTextBox.Properties.NullValuePrompt = null;
        this.nameTextBox.Properties.ReadOnly = true;
        this.nameTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) 
        | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText)));
        this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
        this.nameTextBox.Size = new System.Drawing.Size(347, 30);
        this.nameTextBox.TabIndex = 13;
        this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
        // 
        // uiNameTextEdit
        // 
        this.uiNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.myNormalTablePanel1.SetColumn(this.uiNameTextEdit, 1);
        this.uiNameTextEdit.Location = new System.Drawing.Point(98, 37);
        this.uiNameTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
        this.uiNameTextEdit.Name = "uiNameTextEdit";
        this.uiNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.uiNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.uiNameTextEdit.Properties.Appearance.Options.UseFont = true;
        this.uiNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
        this.uiNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.uiNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.uiNameTextEdit.Properties.AutoHeight = false;
        this.uiNameTextEdit.Properties.NullValuePrompt = "Optional";
        this.uiNameTextEdit.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) 
        | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText)));
        this.myNormalTablePanel1.SetRow(this.uiNameTextEdit, 1);
        this.uiNameTextEdit.Size = new System.Drawing.Size(347, 30);
        this.uiNameTextEdit.TabIndex = 15;
        this.uiNameTextEdit.EditValueChanged += new System.EventHandler(this.uiNameTextEdit_EditValueChanged);
        // 
        // labelControl13
        // 
        this.labelControl13.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl13.Appearance.Options.UseFont = true;
        this.labelControl13.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl13, 0);
        this.labelControl13.IsGrayed = false;
        this.labelControl13.Location = new System.Drawing.Point(0, 43);
        this.labelControl13.Name = "labelControl13";
        this.myNormalTablePanel1.SetRow(this.labelControl13, 1);
        this.labelControl13.Size = new System.Drawing.Size(81, 17);
        this.labelControl13.TabIndex = 14;
        this.labelControl13.Text = "&Anzeigename:";
        // 
        // labelControl1
        // 
        this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl1.Appearance.Options.UseFont = true;
        this.labelControl1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
        this.labelControl1.IsGrayed = false;
        this.labelControl1.Location = new System.Drawing.Point(0, 6);
        this.labelControl1.Name = "labelControl1";
        this.myNormalTablePanel1.SetRow(this.labelControl1, 0);
        this.labelControl1.Size = new System.Drawing.Size(77, 17);
        this.labelControl1.TabIndex = 12;
        this.labelControl1.Text = "&Ordnername:";
        // 
        // hideHeadlineCheckEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.hideHeadlineCheckEdit, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.hideHeadlineCheckEdit, 2);
        this.hideHeadlineCheckEdit.Location = new System.Drawing.Point(0, 162);
        this.hideHeadlineCheckEdit.Name = "hideHeadlineCheckEdit";
        this.hideHeadlineCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.hideHeadlineCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.hideHeadlineCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.hideHeadlineCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.hideHeadlineCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.hideHeadlineCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.hideHeadlineCheckEdit.Properties.AutoWidth = true;
        this.hideHeadlineCheckEdit.Properties.Caption = "Überschrift-Textfeld anzeigen";
        this.myNormalTablePanel1.SetRow(this.hideHeadlineCheckEdit, 4);
        this.hideHeadlineCheckEdit.Size = new System.Drawing.Size(195, 17);
        this.hideHeadlineCheckEdit.TabIndex = 20;
        // 
        // hideMainLabelCheckEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.hideMainLabelCheckEdit, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.hideMainLabelCheckEdit, 2);
        this.hideMainLabelCheckEdit.Location = new System.Drawing.Point(21, 186);
        this.hideMainLabelCheckEdit.Margin = new System.Windows.Forms.Padding(21, 0, 0, 7);
        this.hideMainLabelCheckEdit.Name = "hideMainLabelCheckEdit";
        this.hideMainLabelCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.hideMainLabelCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.hideMainLabelCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.hideMainLabelCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.hideMainLabelCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.hideMainLabelCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.hideMainLabelCheckEdit.Properties.AutoWidth = true;
        this.hideMainLabelCheckEdit.Properties.Caption = "Beschriftung anzeigen";
        this.myNormalTablePanel1.SetRow(this.hideMainLabelCheckEdit, 5);
        this.hideMainLabelCheckEdit.Size = new System.Drawing.Size(151, 17);
        this.hideMainLabelCheckEdit.TabIndex = 21;
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl2.Appearance.Options.UseFont = true;
        this.labelControl2.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
        this.labelControl2.IsGrayed = false;
        this.labelControl2.Location = new System.Drawing.Point(0, 124);
        this.labelControl2.Name = "labelControl2";
        this.myNormalTablePanel1.SetRow(this.labelControl2, 3);
        this.labelControl2.Size = new System.Drawing.Size(90, 17);
        this.labelControl2.TabIndex = 18;
        this.labelControl2.Text = "&Unterkategorie:";
        // 
        // nameRequiredCheckEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.nameRequiredCheckEdit, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.nameRequiredCheckEdit, 2);
        this.nameRequiredCheckEdit.Location = new System.Drawing.Point(21, 210);
        this.nameRequiredCheckEdit.Margin = new System.Windows.Forms.Padding(21, 0, 0, 7);
        this.nameRequiredCheckEdit.Name = "nameRequiredCheckEdit";
        this.nameRequiredCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.nameRequiredCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.nameRequiredCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.nameRequiredCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.nameRequiredCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.nameRequiredCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.nameRequiredCheckEdit.Properties.AutoWidth = true;
        this.nameRequiredCheckEdit.Properties.Caption = "Muss ausgefüllt werden";
        this.myNormalTablePanel1.SetRow(this.nameRequiredCheckEdit, 6);
        this.nameRequiredCheckEdit.Size = new System.Drawing.Size(162, 17);
        this.nameRequiredCheckEdit.TabIndex = 22;
        // 
        // rootCategoryComboBox
        // 
        this.rootCategoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.myNormalTablePanel1.SetColumn(this.rootCategoryComboBox, 1);
        this.rootCategoryComboBox.DisplayMember = null;
        this.rootCategoryComboBox.Location = new System.Drawing.Point(98, 81);
        this.rootCategoryComboBox.Name = "rootCategoryComboBox";
        this.rootCategoryComboBox.Properties.AllowFocused = false;
        this.rootCategoryComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.rootCategoryComboBox.Properties.Appearance.Options.UseFont = true;
        this.rootCategoryComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.rootCategoryComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.rootCategoryComboBox.Properties.AutoHeight = false;
        this.rootCategoryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.rootCategoryComboBox.Properties.DropDownRows = 20;
        this.rootCategoryComboBox.Properties.NullValuePrompt = null;
        this.rootCategoryComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) 
        | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText)));
        this.rootCategoryComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.myNormalTablePanel1.SetRow(this.rootCategoryComboBox, 2);
        this.rootCategoryComboBox.Size = new System.Drawing.Size(347, 30);
        this.rootCategoryComboBox.TabIndex = 17;
        this.rootCategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.rootCategoryComboBox_SelectedIndexChanged);
        this.rootCategoryComboBox.EditValueChanged += new System.EventHandler(this.rootCategoryComboBox_EditValueChanged);
        // 
        // categoryComboBox
        // 
        this.categoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.myNormalTablePanel1.SetColumn(this.categoryComboBox, 1);
        this.categoryComboBox.DisplayMember = null;
        this.categoryComboBox.Location = new System.Drawing.Point(98, 118);
        this.categoryComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
        this.categoryComboBox.Name = "categoryComboBox";
        this.categoryComboBox.Properties.AllowFocused = false;
        this.categoryComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.categoryComboBox.Properties.Appearance.Options.UseFont = true;
        this.categoryComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.categoryComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.categoryComboBox.Properties.AutoHeight = false;
        this.categoryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.categoryComboBox.Properties.DropDownRows = 20;
        this.categoryComboBox.Properties.NullValuePrompt = null;
        this.categoryComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) 
        | DevExpress.XtraEditors.ShowNullValuePromptOptions.NoText)));
        this.categoryComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.myNormalTablePanel1.SetRow(this.categoryComboBox, 3);
        this.categoryComboBox.Size = new System.Drawing.Size(347, 30);
        this.categoryComboBox.TabIndex = 19;
        this.categoryComboBox.EditValueChanged += new System.EventHandler(this.categoryComboBox_TextUpdate);
        // 
        // myLabelControl1
        // 
        this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.myLabelControl1.Appearance.Options.UseFont = true;
        this.myLabelControl1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
        this.myLabelControl1.IsGrayed = false;
        this.myLabelControl1.Location = new System.Drawing.Point(0, 87);
        this.myLabelControl1.Name = "myLabelControl1";
        this.myNormalTablePanel1.SetRow(this.myLabelControl1, 2);
        this.myLabelControl1.Size = new System.Drawing.Size(60, 17);
        this.myLabelControl1.TabIndex = 16;
        this.myLabelControl1.Text = "&Kategorie:";
        // 
        // styleFieldsEditControl
        // 
        this.styleFieldsEditControl.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.styleFieldsEditControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.styleFieldsEditControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        this.styleFieldsEditControl.Appearance.Options.UseBackColor = true;
        this.styleFieldsEditControl.Appearance.Options.UseFont = true;
        this.styleFieldsEditControl.Appearance.Options.UseForeColor = true;
        this.styleFieldsEditControl.AutoScrollPositionX = 0;
        this.styleFieldsEditControl.AutoScrollPositionY = 0;
        this.myNormalTablePanel1.SetColumn(this.styleFieldsEditControl, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.styleFieldsEditControl, 2);
        this.styleFieldsEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.styleFieldsEditControl.Location = new System.Drawing.Point(0, 248);
        this.styleFieldsEditControl.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
        this.styleFieldsEditControl.MinimumSize = new System.Drawing.Size(397, 172);
        this.styleFieldsEditControl.Name = "styleFieldsEditControl";
        this.myNormalTablePanel1.SetRow(this.styleFieldsEditControl, 7);
        this.styleFieldsEditControl.Size = new System.Drawing.Size(445, 176);
        this.styleFieldsEditControl.TabIndex = 23;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSize = false;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.labelControl1);
        this.myNormalTablePanel1.Controls.Add(this.labelControl13);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
        this.myNormalTablePanel1.Controls.Add(this.labelControl2);
        this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
        this.myNormalTablePanel1.Controls.Add(this.styleFieldsEditControl);
        this.myNormalTablePanel1.Controls.Add(this.nameRequiredCheckEdit);
        this.myNormalTablePanel1.Controls.Add(this.hideMainLabelCheckEdit);
        this.myNormalTablePanel1.Controls.Add(this.hideHeadlineCheckEdit);
        this.myNormalTablePanel1.Controls.Add(this.uiNameTextEdit);
        this.myNormalTablePanel1.Controls.Add(this.rootCategoryComboBox);
        this.myNormalTablePanel1.Controls.Add(this.categoryComboBox);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(445, 424);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // ArticleStyleEditWidgetContentControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "ArticleStyleEditWidgetContentControl";
        this.Size = new System.Drawing.Size(445, 424);
        ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.uiNameTextEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hideHeadlineCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hideMainLabelCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nameRequiredCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rootCategoryComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit uiNameTextEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl13;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit hideHeadlineCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit hideMainLabelCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit nameRequiredCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit rootCategoryComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit categoryComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private NorvoFen.Main.PageContent.Articles.Styles.EditStyleField.ArticleStyleFieldsEditUserControl styleFieldsEditControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
