namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
    partial class ArticleStyleEditAdvancedContentControl
    {
        // ReSharper disable once RedundantNameQualifier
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable once FunctionComplexityOverflow

        private void InitializeComponent()
        {
            // ReSharper disable once RedundantNameQualifier
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleStyleEditAdvancedContentControl));
            this.defaultsInfoPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.defaultsMemoEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            this.metaInfoComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.defaultsLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.includeInSiteSearchIndexCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.showCssInputFieldsCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.canEntailCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.isInlineEditingStyleCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.includeInRssFeedByDefaultCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.defaultViewTextName = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.alwaysBuildPageCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.defaultsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaInfoComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInSiteSearchIndexCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showCssInputFieldsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canEntailCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isInlineEditingStyleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInRssFeedByDefaultCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultViewTextName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultViewTextName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alwaysBuildPageCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // defaultsInfoPictureBox
            // 
            this.defaultsInfoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.myNormalTablePanel1.SetColumn(this.defaultsInfoPictureBox, 1);
            this.defaultsInfoPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.defaultsInfoPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.defaultsInfoPictureBox.Location = new System.Drawing.Point(104, 418);
            this.defaultsInfoPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.defaultsInfoPictureBox.Name = "defaultsInfoPictureBox";
            this.myNormalTablePanel1.SetRow(this.defaultsInfoPictureBox, 9);
            this.defaultsInfoPictureBox.Size = new System.Drawing.Size(16, 16);
            this.defaultsInfoPictureBox.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("defaultsInfoPictureBox.SvgImage")));
            this.defaultsInfoPictureBox.TabIndex = 12;
            this.defaultsInfoPictureBox.Text = "mySimpleSvgPictureControl1";
            // 
            // defaultsMemoEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.defaultsMemoEdit, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.defaultsMemoEdit, 2);
            this.defaultsMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultsMemoEdit.Location = new System.Drawing.Point(104, 232);
            this.defaultsMemoEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.defaultsMemoEdit.Name = "defaultsMemoEdit";
            this.defaultsMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.defaultsMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.defaultsMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.defaultsMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.defaultsMemoEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.defaultsMemoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.defaultsMemoEdit.Properties.NullValuePrompt = "JSON";
            this.defaultsMemoEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.defaultsMemoEdit, 8);
            this.defaultsMemoEdit.Size = new System.Drawing.Size(342, 181);
            this.defaultsMemoEdit.TabIndex = 11;
            // 
            // metaInfoComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.metaInfoComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.metaInfoComboBox, 2);
            this.metaInfoComboBox.DisplayMember = null;
            this.metaInfoComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.metaInfoComboBox.Location = new System.Drawing.Point(104, 0);
            this.metaInfoComboBox.Name = "metaInfoComboBox";
            this.metaInfoComboBox.Properties.AllowFocused = false;
            this.metaInfoComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.metaInfoComboBox.Properties.Appearance.Options.UseFont = true;
            this.metaInfoComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.metaInfoComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.metaInfoComboBox.Properties.AutoHeight = false;
            this.metaInfoComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.metaInfoComboBox.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.metaInfoComboBox.Properties.DropDownRows = 20;
            this.metaInfoComboBox.Properties.NullValuePrompt = null;
            this.metaInfoComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.metaInfoComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.metaInfoComboBox, 0);
            this.metaInfoComboBox.Size = new System.Drawing.Size(342, 30);
            this.metaInfoComboBox.TabIndex = 1;
            this.metaInfoComboBox.SelectedIndexChanged += new System.EventHandler(this.metaInfoComboBox_SelectedIndexChanged);
            // 
            // defaultsLabel
            // 
            this.defaultsLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.defaultsLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.defaultsLabel.Appearance.Options.UseFont = true;
            this.defaultsLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.defaultsLabel, 0);
            this.defaultsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultsLabel.IsGrayed = false;
            this.defaultsLabel.Location = new System.Drawing.Point(0, 235);
            this.defaultsLabel.Name = "defaultsLabel";
            this.myNormalTablePanel1.SetRow(this.defaultsLabel, 8);
            this.defaultsLabel.Size = new System.Drawing.Size(96, 17);
            this.defaultsLabel.TabIndex = 10;
            this.defaultsLabel.Text = "Standards:";
            // 
            // includeInSiteSearchIndexCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.includeInSiteSearchIndexCheckEdit, 1);
            this.includeInSiteSearchIndexCheckEdit.Location = new System.Drawing.Point(104, 129);
            this.includeInSiteSearchIndexCheckEdit.Name = "includeInSiteSearchIndexCheckEdit";
            this.includeInSiteSearchIndexCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.includeInSiteSearchIndexCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.includeInSiteSearchIndexCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.includeInSiteSearchIndexCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.includeInSiteSearchIndexCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.includeInSiteSearchIndexCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.includeInSiteSearchIndexCheckEdit.Properties.AutoWidth = true;
            this.includeInSiteSearchIndexCheckEdit.Properties.Caption = "In Suchindex aufnehmen";
            this.myNormalTablePanel1.SetRow(this.includeInSiteSearchIndexCheckEdit, 4);
            this.includeInSiteSearchIndexCheckEdit.Size = new System.Drawing.Size(164, 17);
            this.includeInSiteSearchIndexCheckEdit.TabIndex = 6;
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new System.Drawing.Point(0, 6);
            this.myLabelControl5.Name = "myLabelControl5";
            this.myNormalTablePanel1.SetRow(this.myLabelControl5, 0);
            this.myLabelControl5.Size = new System.Drawing.Size(56, 17);
            this.myLabelControl5.TabIndex = 0;
            this.myLabelControl5.Text = "Editortyp:";
            // 
            // showCssInputFieldsCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.showCssInputFieldsCheckEdit, 1);
            this.showCssInputFieldsCheckEdit.Location = new System.Drawing.Point(104, 177);
            this.showCssInputFieldsCheckEdit.Name = "showCssInputFieldsCheckEdit";
            this.showCssInputFieldsCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.showCssInputFieldsCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.showCssInputFieldsCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.showCssInputFieldsCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.showCssInputFieldsCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.showCssInputFieldsCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.showCssInputFieldsCheckEdit.Properties.AutoWidth = true;
            this.showCssInputFieldsCheckEdit.Properties.Caption = "CSS-Eingabefelder anzeigen";
            this.myNormalTablePanel1.SetRow(this.showCssInputFieldsCheckEdit, 6);
            this.showCssInputFieldsCheckEdit.Size = new System.Drawing.Size(188, 17);
            this.showCssInputFieldsCheckEdit.TabIndex = 8;
            // 
            // canEntailCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.canEntailCheckBox, 1);
            this.canEntailCheckBox.Location = new System.Drawing.Point(104, 153);
            this.canEntailCheckBox.Name = "canEntailCheckBox";
            this.canEntailCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.canEntailCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.canEntailCheckBox.Properties.Appearance.Options.UseFont = true;
            this.canEntailCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.canEntailCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.canEntailCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.canEntailCheckBox.Properties.AutoWidth = true;
            this.canEntailCheckBox.Properties.Caption = "Kann vererbt werden";
            this.myNormalTablePanel1.SetRow(this.canEntailCheckBox, 5);
            this.canEntailCheckBox.Size = new System.Drawing.Size(146, 17);
            this.canEntailCheckBox.TabIndex = 7;
            // 
            // isInlineEditingStyleCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.isInlineEditingStyleCheckEdit, 1);
            this.isInlineEditingStyleCheckEdit.Location = new System.Drawing.Point(104, 105);
            this.isInlineEditingStyleCheckEdit.Name = "isInlineEditingStyleCheckEdit";
            this.isInlineEditingStyleCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.isInlineEditingStyleCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.isInlineEditingStyleCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.isInlineEditingStyleCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.isInlineEditingStyleCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.isInlineEditingStyleCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.isInlineEditingStyleCheckEdit.Properties.AutoWidth = true;
            this.isInlineEditingStyleCheckEdit.Properties.Caption = "Ist expliziter Inline-Editing-Stil";
            this.myNormalTablePanel1.SetRow(this.isInlineEditingStyleCheckEdit, 3);
            this.isInlineEditingStyleCheckEdit.Size = new System.Drawing.Size(194, 17);
            this.isInlineEditingStyleCheckEdit.TabIndex = 5;
            // 
            // includeInRssFeedByDefaultCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.includeInRssFeedByDefaultCheckBox, 1);
            this.includeInRssFeedByDefaultCheckBox.Location = new System.Drawing.Point(104, 81);
            this.includeInRssFeedByDefaultCheckBox.Name = "includeInRssFeedByDefaultCheckBox";
            this.includeInRssFeedByDefaultCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.includeInRssFeedByDefaultCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.includeInRssFeedByDefaultCheckBox.Properties.Appearance.Options.UseFont = true;
            this.includeInRssFeedByDefaultCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.includeInRssFeedByDefaultCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.includeInRssFeedByDefaultCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.includeInRssFeedByDefaultCheckBox.Properties.AutoWidth = true;
            this.includeInRssFeedByDefaultCheckBox.Properties.Caption = "Artikel in RSS-Feed einschließen";
            this.myNormalTablePanel1.SetRow(this.includeInRssFeedByDefaultCheckBox, 2);
            this.includeInRssFeedByDefaultCheckBox.Size = new System.Drawing.Size(207, 17);
            this.includeInRssFeedByDefaultCheckBox.TabIndex = 4;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl9, 0);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new System.Drawing.Point(0, 43);
            this.labelControl9.Name = "labelControl9";
            this.myNormalTablePanel1.SetRow(this.labelControl9, 1);
            this.labelControl9.Size = new System.Drawing.Size(96, 17);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "&Standardansicht:";
            // 
            // defaultViewTextName
            // 
            this.myNormalTablePanel1.SetColumn(this.defaultViewTextName, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.defaultViewTextName, 2);
            this.defaultViewTextName.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultViewTextName.Location = new System.Drawing.Point(104, 37);
            this.defaultViewTextName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.defaultViewTextName.Name = "defaultViewTextName";
            this.defaultViewTextName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.defaultViewTextName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.defaultViewTextName.Properties.Appearance.Options.UseFont = true;
            this.defaultViewTextName.Properties.Appearance.Options.UseForeColor = true;
            this.defaultViewTextName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.defaultViewTextName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.defaultViewTextName.Properties.AutoHeight = false;
            this.defaultViewTextName.Properties.NullValuePrompt = "Optional";
            this.defaultViewTextName.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.defaultViewTextName, 1);
            this.defaultViewTextName.Size = new System.Drawing.Size(342, 30);
            this.defaultViewTextName.TabIndex = 3;
            // 
            // alwaysBuildPageCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.alwaysBuildPageCheckEdit, 1);
            this.alwaysBuildPageCheckEdit.Location = new System.Drawing.Point(104, 201);
            this.alwaysBuildPageCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.alwaysBuildPageCheckEdit.Name = "alwaysBuildPageCheckEdit";
            this.alwaysBuildPageCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.alwaysBuildPageCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.alwaysBuildPageCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.alwaysBuildPageCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.alwaysBuildPageCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.alwaysBuildPageCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.alwaysBuildPageCheckEdit.Properties.AutoWidth = true;
            this.alwaysBuildPageCheckEdit.Properties.Caption = "Seite mit diesem Artikel jedes Mal erstellen";
            this.myNormalTablePanel1.SetRow(this.alwaysBuildPageCheckEdit, 7);
            this.alwaysBuildPageCheckEdit.Size = new System.Drawing.Size(274, 17);
            this.alwaysBuildPageCheckEdit.TabIndex = 9;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 104F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.defaultsInfoPictureBox);
            this.myNormalTablePanel1.Controls.Add(this.defaultsLabel);
            this.myNormalTablePanel1.Controls.Add(this.defaultsMemoEdit);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl5);
            this.myNormalTablePanel1.Controls.Add(this.alwaysBuildPageCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.showCssInputFieldsCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.includeInSiteSearchIndexCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.canEntailCheckBox);
            this.myNormalTablePanel1.Controls.Add(this.metaInfoComboBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl9);
            this.myNormalTablePanel1.Controls.Add(this.defaultViewTextName);
            this.myNormalTablePanel1.Controls.Add(this.isInlineEditingStyleCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.includeInRssFeedByDefaultCheckBox);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(446, 434);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ArticleStyleEditAdvancedContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ArticleStyleEditAdvancedContentControl";
            this.Size = new System.Drawing.Size(446, 434);
            ((System.ComponentModel.ISupportInitialize)(this.defaultsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metaInfoComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInSiteSearchIndexCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showCssInputFieldsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canEntailCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isInlineEditingStyleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeInRssFeedByDefaultCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultViewTextName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultViewTextName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alwaysBuildPageCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl defaultsInfoPictureBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit defaultsMemoEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit metaInfoComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl defaultsLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit includeInSiteSearchIndexCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showCssInputFieldsCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit canEntailCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isInlineEditingStyleCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit includeInRssFeedByDefaultCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit defaultViewTextName;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit alwaysBuildPageCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
