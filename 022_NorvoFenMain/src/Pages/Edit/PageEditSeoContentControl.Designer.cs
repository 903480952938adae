namespace NorvoFen.Main.Pages.Edit;

partial class PageEditSeoContentControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
        this.sitemapFlagCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
        this.labelControl33 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.folderNameComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.labelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.fileNameComboBox2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.fileTypeComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.searchEngineResultItemPreviewControl = new SearchEngineResultItemPreviewControl();
        this.labelControl15 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.metaKeywordsTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.titleComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        this.descriptionCountingLabel = new NorvoFen.Main.Pages.Counting.CountingLabelControl();
        this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.labelControl26 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.titleCountingLabelControl = new NorvoFen.Main.Pages.Counting.CountingLabelControl();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.sitemapFlagCheckBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.folderNameComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.fileNameComboBox2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.fileTypeComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.metaKeywordsTextBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.metaKeywordsTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionCountingLabel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleCountingLabelControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // sitemapFlagCheckBox
        // 
        this.myNormalTablePanel1.SetColumn(this.sitemapFlagCheckBox, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.sitemapFlagCheckBox, 4);
        this.sitemapFlagCheckBox.Location = new System.Drawing.Point(0, 317);
        this.sitemapFlagCheckBox.Margin = new System.Windows.Forms.Padding(0);
        this.sitemapFlagCheckBox.Name = "sitemapFlagCheckBox";
        this.sitemapFlagCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.sitemapFlagCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.sitemapFlagCheckBox.Properties.Appearance.Options.UseFont = true;
        this.sitemapFlagCheckBox.Properties.Appearance.Options.UseForeColor = true;
        this.sitemapFlagCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.sitemapFlagCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.sitemapFlagCheckBox.Properties.AutoWidth = true;
        this.sitemapFlagCheckBox.Properties.Caption = "<Sitemap>";
        this.myNormalTablePanel1.SetRow(this.sitemapFlagCheckBox, 7);
        this.sitemapFlagCheckBox.Size = new System.Drawing.Size(89, 17);
        this.sitemapFlagCheckBox.TabIndex = 30;
        // 
        // descriptionTextBox
        // 
        this.myNormalTablePanel1.SetColumn(this.descriptionTextBox, 1);
        this.myNormalTablePanel1.SetColumnSpan(this.descriptionTextBox, 2);
        this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.descriptionTextBox.Location = new System.Drawing.Point(88, 72);
        this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
        this.descriptionTextBox.MinimumSize = new System.Drawing.Size(0, 41);
        this.descriptionTextBox.Name = "descriptionTextBox";
        this.descriptionTextBox.Properties.AcceptsReturn = false;
        this.descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.descriptionTextBox.Properties.Appearance.Options.UseFont = true;
        this.descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.descriptionTextBox.Properties.NullValuePrompt = null;
        this.descriptionTextBox.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
        this.descriptionTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.descriptionTextBox, 2);
        this.descriptionTextBox.Size = new System.Drawing.Size(321, 41);
        this.descriptionTextBox.TabIndex = 19;
        this.descriptionTextBox.EditValueChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
        this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
        // 
        // labelControl33
        // 
        this.labelControl33.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl33.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl33.Appearance.Options.UseFont = true;
        this.labelControl33.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl33, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.labelControl33, 4);
        this.labelControl33.IsGrayed = false;
        this.labelControl33.Location = new System.Drawing.Point(0, 203);
        this.labelControl33.Margin = new System.Windows.Forms.Padding(0, 6, 7, 3);
        this.labelControl33.Name = "labelControl33";
        this.myNormalTablePanel1.SetRow(this.labelControl33, 5);
        this.labelControl33.Size = new System.Drawing.Size(105, 17);
        this.labelControl33.TabIndex = 28;
        this.labelControl33.Text = "Google-Vorschau:";
        // 
        // folderNameComboBox
        // 
        this.myNormalTablePanel1.SetColumn(this.folderNameComboBox, 1);
        this.myNormalTablePanel1.SetColumnSpan(this.folderNameComboBox, 2);
        this.folderNameComboBox.DisplayMember = null;
        this.folderNameComboBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.folderNameComboBox.Location = new System.Drawing.Point(88, 125);
        this.folderNameComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.folderNameComboBox.MaxWidth = 0;
        this.folderNameComboBox.MinWidth = 0;
        this.folderNameComboBox.Name = "folderNameComboBox";
        this.folderNameComboBox.Properties.AllowFocused = false;
        this.folderNameComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.folderNameComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.folderNameComboBox.Properties.Appearance.Options.UseFont = true;
        this.folderNameComboBox.Properties.Appearance.Options.UseForeColor = true;
        this.folderNameComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.folderNameComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.folderNameComboBox.Properties.AutoHeight = false;
        this.folderNameComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.folderNameComboBox.Properties.CaseSensitiveSearch = true;
        this.folderNameComboBox.Properties.DropDownRows = 20;
        this.folderNameComboBox.Properties.MaxLength = 255;
        this.folderNameComboBox.Properties.NullValuePrompt = null;
        this.folderNameComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.folderNameComboBox, 3);
        this.folderNameComboBox.Size = new System.Drawing.Size(321, 30);
        this.folderNameComboBox.TabIndex = 22;
        this.folderNameComboBox.SelectedIndexChanged += new System.EventHandler(this.folderNameComboBox_SelectedIndexChanged);
        this.folderNameComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.folderNameComboBox_QueryPopUp);
        this.folderNameComboBox.EditValueChanged += new System.EventHandler(this.folderNameComboBox_TextUpdate);
        // 
        // labelControl14
        // 
        this.labelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl14.Appearance.Options.UseFont = true;
        this.labelControl14.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl14, 0);
        this.labelControl14.IsGrayed = false;
        this.labelControl14.Location = new System.Drawing.Point(0, 131);
        this.labelControl14.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        this.labelControl14.Name = "labelControl14";
        this.myNormalTablePanel1.SetRow(this.labelControl14, 3);
        this.labelControl14.Size = new System.Drawing.Size(45, 17);
        this.labelControl14.TabIndex = 21;
        this.labelControl14.Text = "Ordner:";
        // 
        // fileNameComboBox2
        // 
        this.myNormalTablePanel1.SetColumn(this.fileNameComboBox2, 1);
        this.fileNameComboBox2.DisplayMember = null;
        this.fileNameComboBox2.Dock = System.Windows.Forms.DockStyle.Top;
        this.fileNameComboBox2.Location = new System.Drawing.Point(88, 161);
        this.fileNameComboBox2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
        this.fileNameComboBox2.MaxWidth = 0;
        this.fileNameComboBox2.MinWidth = 0;
        this.fileNameComboBox2.Name = "fileNameComboBox2";
        this.fileNameComboBox2.Properties.AllowFocused = false;
        this.fileNameComboBox2.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.fileNameComboBox2.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.fileNameComboBox2.Properties.Appearance.Options.UseFont = true;
        this.fileNameComboBox2.Properties.Appearance.Options.UseForeColor = true;
        this.fileNameComboBox2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.fileNameComboBox2.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.fileNameComboBox2.Properties.AutoHeight = false;
        this.fileNameComboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.fileNameComboBox2.Properties.DropDownRows = 20;
        this.fileNameComboBox2.Properties.MaxLength = 255;
        this.fileNameComboBox2.Properties.NullValuePrompt = null;
        this.fileNameComboBox2.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.fileNameComboBox2, 4);
        this.fileNameComboBox2.Size = new System.Drawing.Size(247, 30);
        this.fileNameComboBox2.TabIndex = 25;
        this.fileNameComboBox2.SelectedIndexChanged += new System.EventHandler(this.folderNameComboBox_SelectedIndexChanged);
        this.fileNameComboBox2.EditValueChanged += new System.EventHandler(this.folderNameComboBox_TextUpdate);
        this.fileNameComboBox2.TextChanged += new System.EventHandler(this.fileNameComboBox2_TextChanged);
        // 
        // fileTypeComboBox
        // 
        this.myNormalTablePanel1.SetColumn(this.fileTypeComboBox, 2);
        this.fileTypeComboBox.DisplayMember = null;
        this.fileTypeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.fileTypeComboBox.Location = new System.Drawing.Point(339, 161);
        this.fileTypeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.fileTypeComboBox.MaxWidth = 0;
        this.fileTypeComboBox.MinWidth = 70;
        this.fileTypeComboBox.Name = "fileTypeComboBox";
        this.fileTypeComboBox.Properties.AllowFocused = false;
        this.fileTypeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.fileTypeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.fileTypeComboBox.Properties.Appearance.Options.UseFont = true;
        this.fileTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
        this.fileTypeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.fileTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.fileTypeComboBox.Properties.AutoHeight = false;
        this.fileTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.fileTypeComboBox.Properties.DropDownRows = 20;
        this.fileTypeComboBox.Properties.NullValuePrompt = null;
        this.fileTypeComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.fileTypeComboBox, 4);
        this.fileTypeComboBox.Size = new System.Drawing.Size(70, 30);
        this.fileTypeComboBox.TabIndex = 26;
        this.fileTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.fileTypeComboBox_SelectedIndexChanged);
        this.fileTypeComboBox.EditValueChanged += new System.EventHandler(this.fileTypeComboBox_TextUpdate);
        // 
        // searchEngineResultItemPreviewControl
        // 
        this.searchEngineResultItemPreviewControl.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
        this.myNormalTablePanel1.SetColumn(this.searchEngineResultItemPreviewControl, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.searchEngineResultItemPreviewControl, 3);
        this.searchEngineResultItemPreviewControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.searchEngineResultItemPreviewControl.Location = new System.Drawing.Point(0, 223);
        this.searchEngineResultItemPreviewControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.searchEngineResultItemPreviewControl.Name = "searchEngineResultItemPreviewControl";
        this.searchEngineResultItemPreviewControl.Padding = new System.Windows.Forms.Padding(1);
        this.myNormalTablePanel1.SetRow(this.searchEngineResultItemPreviewControl, 6);
        this.searchEngineResultItemPreviewControl.Size = new System.Drawing.Size(409, 88);
        this.searchEngineResultItemPreviewControl.TabIndex = 29;
        // 
        // labelControl15
        // 
        this.labelControl15.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl15.Appearance.Options.UseFont = true;
        this.labelControl15.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl15, 0);
        this.labelControl15.IsGrayed = false;
        this.labelControl15.Location = new System.Drawing.Point(0, 167);
        this.labelControl15.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        this.labelControl15.Name = "labelControl15";
        this.myNormalTablePanel1.SetRow(this.labelControl15, 4);
        this.labelControl15.Size = new System.Drawing.Size(65, 17);
        this.labelControl15.TabIndex = 23;
        this.labelControl15.Text = "&Dateiname:";
        // 
        // metaKeywordsTextBox
        // 
        this.myNormalTablePanel1.SetColumn(this.metaKeywordsTextBox, 1);
        this.myNormalTablePanel1.SetColumnSpan(this.metaKeywordsTextBox, 2);
        this.metaKeywordsTextBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.metaKeywordsTextBox.EditValue = "";
        this.metaKeywordsTextBox.Location = new System.Drawing.Point(88, 0);
        this.metaKeywordsTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.metaKeywordsTextBox.Name = "metaKeywordsTextBox";
        this.metaKeywordsTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.metaKeywordsTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.metaKeywordsTextBox.Properties.Appearance.Options.UseFont = true;
        this.metaKeywordsTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.metaKeywordsTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.metaKeywordsTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.metaKeywordsTextBox.Properties.AutoHeight = false;
        this.metaKeywordsTextBox.Properties.MaxLength = 255;
        this.metaKeywordsTextBox.Properties.NullValuePrompt = "5-10 Komma-getrennte Begriffe, die diese Seite beschreiben";
        this.metaKeywordsTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.metaKeywordsTextBox, 0);
        this.metaKeywordsTextBox.Size = new System.Drawing.Size(321, 30);
        this.metaKeywordsTextBox.TabIndex = 15;
        // 
        // labelControl2
        // 
        this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl2.Appearance.Options.UseFont = true;
        this.labelControl2.Appearance.Options.UseForeColor = true;
        this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
        this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
        this.labelControl2.IsGrayed = false;
        this.labelControl2.Location = new System.Drawing.Point(0, 75);
        this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 0);
        this.labelControl2.Name = "labelControl2";
        this.myNormalTablePanel1.SetRow(this.labelControl2, 2);
        this.labelControl2.Size = new System.Drawing.Size(81, 17);
        this.labelControl2.TabIndex = 18;
        this.labelControl2.Text = "&Beschreibung:";
        // 
        // titleComboBox
        // 
        this.myNormalTablePanel1.SetColumn(this.titleComboBox, 1);
        this.myNormalTablePanel1.SetColumnSpan(this.titleComboBox, 2);
        this.titleComboBox.DisplayMember = null;
        this.titleComboBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleComboBox.Location = new System.Drawing.Point(88, 36);
        this.titleComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.titleComboBox.MaxWidth = 0;
        this.titleComboBox.MinWidth = 0;
        this.titleComboBox.Name = "titleComboBox";
        this.titleComboBox.Properties.AllowFocused = false;
        this.titleComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.titleComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.titleComboBox.Properties.Appearance.Options.UseFont = true;
        this.titleComboBox.Properties.Appearance.Options.UseForeColor = true;
        this.titleComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.titleComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.titleComboBox.Properties.AutoHeight = false;
        this.titleComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.titleComboBox.Properties.DropDownRows = 20;
        this.titleComboBox.Properties.MaxLength = 255;
        this.titleComboBox.Properties.NullValuePrompt = null;
        this.titleComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.myNormalTablePanel1.SetRow(this.titleComboBox, 1);
        this.titleComboBox.Size = new System.Drawing.Size(321, 30);
        this.titleComboBox.TabIndex = 17;
        this.titleComboBox.EditValueChanged += new System.EventHandler(this.titleComboBox_TextChanged);
        this.titleComboBox.TextChanged += new System.EventHandler(this.titleComboBox_TextChanged);
        // 
        // descriptionCountingLabel
        // 
        this.descriptionCountingLabel.BackColor = System.Drawing.Color.Transparent;
        this.myNormalTablePanel1.SetColumn(this.descriptionCountingLabel, 3);
        this.descriptionCountingLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.descriptionCountingLabel.Location = new System.Drawing.Point(409, 77);
        this.descriptionCountingLabel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.descriptionCountingLabel.Name = "descriptionCountingLabel";
        this.myNormalTablePanel1.SetRow(this.descriptionCountingLabel, 2);
        this.descriptionCountingLabel.Size = new System.Drawing.Size(18, 14);
        this.descriptionCountingLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.descriptionCountingLabel.TabIndex = 27;
        this.descriptionCountingLabel.TabStop = false;
        this.descriptionCountingLabel.Type = NorvoFen.Main.Pages.Counting.CountingLabelControl.CountingType.MetaDescription;
        // 
        // labelControl1
        // 
        this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl1.Appearance.Options.UseFont = true;
        this.labelControl1.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
        this.labelControl1.IsGrayed = false;
        this.labelControl1.Location = new System.Drawing.Point(0, 42);
        this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
        this.labelControl1.Name = "labelControl1";
        this.myNormalTablePanel1.SetRow(this.labelControl1, 1);
        this.labelControl1.Size = new System.Drawing.Size(27, 17);
        this.labelControl1.TabIndex = 16;
        this.labelControl1.Text = "&Titel:";
        // 
        // labelControl26
        // 
        this.labelControl26.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.labelControl26.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.labelControl26.Appearance.Options.UseFont = true;
        this.labelControl26.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.labelControl26, 0);
        this.labelControl26.IsGrayed = false;
        this.labelControl26.Location = new System.Drawing.Point(0, 6);
        this.labelControl26.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
        this.labelControl26.Name = "labelControl26";
        this.myNormalTablePanel1.SetRow(this.labelControl26, 0);
        this.labelControl26.Size = new System.Drawing.Size(60, 17);
        this.labelControl26.TabIndex = 14;
        this.labelControl26.Text = "Keywords:";
        // 
        // titleCountingLabelControl
        // 
        this.titleCountingLabelControl.BackColor = System.Drawing.Color.Transparent;
        this.myNormalTablePanel1.SetColumn(this.titleCountingLabelControl, 3);
        this.titleCountingLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.titleCountingLabelControl.Location = new System.Drawing.Point(409, 41);
        this.titleCountingLabelControl.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.titleCountingLabelControl.Name = "titleCountingLabelControl";
        this.myNormalTablePanel1.SetRow(this.titleCountingLabelControl, 1);
        this.titleCountingLabelControl.Size = new System.Drawing.Size(18, 14);
        this.titleCountingLabelControl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.titleCountingLabelControl.TabIndex = 24;
        this.titleCountingLabelControl.TabStop = false;
        this.titleCountingLabelControl.Type = NorvoFen.Main.Pages.Counting.CountingLabelControl.CountingType.Title;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F)});
        this.myNormalTablePanel1.Controls.Add(this.sitemapFlagCheckBox);
        this.myNormalTablePanel1.Controls.Add(this.searchEngineResultItemPreviewControl);
        this.myNormalTablePanel1.Controls.Add(this.labelControl33);
        this.myNormalTablePanel1.Controls.Add(this.labelControl15);
        this.myNormalTablePanel1.Controls.Add(this.fileNameComboBox2);
        this.myNormalTablePanel1.Controls.Add(this.fileTypeComboBox);
        this.myNormalTablePanel1.Controls.Add(this.descriptionCountingLabel);
        this.myNormalTablePanel1.Controls.Add(this.descriptionTextBox);
        this.myNormalTablePanel1.Controls.Add(this.titleCountingLabelControl);
        this.myNormalTablePanel1.Controls.Add(this.titleComboBox);
        this.myNormalTablePanel1.Controls.Add(this.metaKeywordsTextBox);
        this.myNormalTablePanel1.Controls.Add(this.folderNameComboBox);
        this.myNormalTablePanel1.Controls.Add(this.labelControl2);
        this.myNormalTablePanel1.Controls.Add(this.labelControl26);
        this.myNormalTablePanel1.Controls.Add(this.labelControl1);
        this.myNormalTablePanel1.Controls.Add(this.labelControl14);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(427, 334);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // PageEditSeoContentControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "PageEditSeoContentControl";
        this.Size = new System.Drawing.Size(427, 334);
        ((System.ComponentModel.ISupportInitialize)(this.sitemapFlagCheckBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.folderNameComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.fileNameComboBox2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.fileTypeComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.metaKeywordsTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.metaKeywordsTextBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionCountingLabel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.titleCountingLabelControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit sitemapFlagCheckBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit descriptionTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl33;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit folderNameComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl14;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit fileNameComboBox2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit fileTypeComboBox;
    private SearchEngineResultItemPreviewControl searchEngineResultItemPreviewControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl15;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit metaKeywordsTextBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit titleComboBox;
    private NorvoFen.Main.Pages.Counting.CountingLabelControl descriptionCountingLabel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl26;
    private NorvoFen.Main.Pages.Counting.CountingLabelControl titleCountingLabelControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
