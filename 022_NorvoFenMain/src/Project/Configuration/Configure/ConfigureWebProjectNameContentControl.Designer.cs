namespace NorvoFen.Main.Project.Configuration.Configure
{
    partial class ConfigureWebProjectNameContentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxSearchFieldVisible;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showCopyrightCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxLogoVisible;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showNorvoFenFooterLinkCheckEdit;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit webNameSloganTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxWebsiteNameVisible;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit WebsiteNameTextBox;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl texturizeInfoBox;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit texturizeCheckEdit;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit autoDarkModeCheckEdit;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl1;
        private System.Windows.Forms.ToolTip toolTip1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureWebProjectNameContentControl));
            mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            checkBoxSearchFieldVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            showCopyrightCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            checkBoxLogoVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            showNorvoFenFooterLinkCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            webNameSloganTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            checkBoxWebsiteNameVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            WebsiteNameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            texturizeInfoBox = new ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            texturizeCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            autoDarkModeCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            mySimpleSvgPictureControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)checkBoxSearchFieldVisible.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showCopyrightCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxLogoVisible.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showNorvoFenFooterLinkCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)webNameSloganTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)webNameSloganTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxWebsiteNameVisible.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)WebsiteNameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)WebsiteNameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)texturizeCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)autoDarkModeCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            base.SuspendLayout();
            // 
            // mySimpleSvgPictureControl2
            // 
            myNormalTablePanel1.SetColumn(mySimpleSvgPictureControl2, 1);
            mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Top;
            mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new System.Drawing.Point(372, 199);
            mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
            mySimpleSvgPictureControl2.MaximumSize = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl2.MinimumSize = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            myNormalTablePanel1.SetRow(mySimpleSvgPictureControl2, 7);
            mySimpleSvgPictureControl2.Size = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 9;
            mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            toolTip1.SetToolTip(mySimpleSvgPictureControl2, "Weitere Informationen");
            mySimpleSvgPictureControl2.Click += norvoFenFooterLinkPictureBox_Click;
            // 
            // checkBoxSearchFieldVisible
            // 
            myNormalTablePanel1.SetColumn(checkBoxSearchFieldVisible, 0);
            checkBoxSearchFieldVisible.Location = new System.Drawing.Point(0, 124);
            checkBoxSearchFieldVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            checkBoxSearchFieldVisible.Name = "checkBoxSearchFieldVisible";
            checkBoxSearchFieldVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkBoxSearchFieldVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkBoxSearchFieldVisible.Properties.Appearance.Options.UseFont = true;
            checkBoxSearchFieldVisible.Properties.Appearance.Options.UseForeColor = true;
            checkBoxSearchFieldVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkBoxSearchFieldVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkBoxSearchFieldVisible.Properties.AutoWidth = true;
            checkBoxSearchFieldVisible.Properties.Caption = "Suchfeld anzeigen";
            myNormalTablePanel1.SetRow(checkBoxSearchFieldVisible, 4);
            checkBoxSearchFieldVisible.Size = new System.Drawing.Size(129, 17);
            checkBoxSearchFieldVisible.TabIndex = 4;
            checkBoxSearchFieldVisible.CheckedChanged += checkBoxSearchFieldVisible_CheckedChanged;
            // 
            // showCopyrightCheckEdit
            // 
            myNormalTablePanel1.SetColumn(showCopyrightCheckEdit, 0);
            showCopyrightCheckEdit.Location = new System.Drawing.Point(0, 176);
            showCopyrightCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            showCopyrightCheckEdit.Name = "showCopyrightCheckEdit";
            showCopyrightCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            showCopyrightCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            showCopyrightCheckEdit.Properties.Appearance.Options.UseFont = true;
            showCopyrightCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            showCopyrightCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            showCopyrightCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showCopyrightCheckEdit.Properties.AutoWidth = true;
            showCopyrightCheckEdit.Properties.Caption = "Copyright anzeigen";
            myNormalTablePanel1.SetRow(showCopyrightCheckEdit, 6);
            showCopyrightCheckEdit.Size = new System.Drawing.Size(137, 17);
            showCopyrightCheckEdit.TabIndex = 7;
            // 
            // checkBoxLogoVisible
            // 
            myNormalTablePanel1.SetColumn(checkBoxLogoVisible, 0);
            checkBoxLogoVisible.Location = new System.Drawing.Point(0, 0);
            checkBoxLogoVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            checkBoxLogoVisible.Name = "checkBoxLogoVisible";
            checkBoxLogoVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkBoxLogoVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkBoxLogoVisible.Properties.Appearance.Options.UseFont = true;
            checkBoxLogoVisible.Properties.Appearance.Options.UseForeColor = true;
            checkBoxLogoVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkBoxLogoVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkBoxLogoVisible.Properties.AutoWidth = true;
            checkBoxLogoVisible.Properties.Caption = "Logo anzeigen";
            myNormalTablePanel1.SetRow(checkBoxLogoVisible, 0);
            checkBoxLogoVisible.Size = new System.Drawing.Size(110, 17);
            checkBoxLogoVisible.TabIndex = 0;
            // 
            // showNorvoFenFooterLinkCheckEdit
            // 
            myNormalTablePanel1.SetColumn(showNorvoFenFooterLinkCheckEdit, 0);
            showNorvoFenFooterLinkCheckEdit.Location = new System.Drawing.Point(0, 199);
            showNorvoFenFooterLinkCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
            showNorvoFenFooterLinkCheckEdit.Name = "showNorvoFenFooterLinkCheckEdit";
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Options.UseFont = true;
            showNorvoFenFooterLinkCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            showNorvoFenFooterLinkCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            showNorvoFenFooterLinkCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            showNorvoFenFooterLinkCheckEdit.Properties.AutoWidth = true;
            showNorvoFenFooterLinkCheckEdit.Properties.Caption = "\"Erstellt mit NorvoFen\" anzeigen";
            myNormalTablePanel1.SetRow(showNorvoFenFooterLinkCheckEdit, 7);
            showNorvoFenFooterLinkCheckEdit.Size = new System.Drawing.Size(237, 17);
            showNorvoFenFooterLinkCheckEdit.TabIndex = 8;
            showNorvoFenFooterLinkCheckEdit.CheckedChanged += ShowNorvoFenFooterLinkCheckEdit_CheckedChanged;
            // 
            // webNameSloganTextBox
            // 
            myNormalTablePanel1.SetColumn(webNameSloganTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(webNameSloganTextBox, 2);
            webNameSloganTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            webNameSloganTextBox.Location = new System.Drawing.Point(18, 82);
            webNameSloganTextBox.Margin = new System.Windows.Forms.Padding(18, 0, 0, 12);
            webNameSloganTextBox.Name = "webNameSloganTextBox";
            webNameSloganTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            webNameSloganTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            webNameSloganTextBox.Properties.Appearance.Options.UseFont = true;
            webNameSloganTextBox.Properties.Appearance.Options.UseForeColor = true;
            webNameSloganTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            webNameSloganTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            webNameSloganTextBox.Properties.AutoHeight = false;
            webNameSloganTextBox.Properties.NullValuePrompt = "Ein kurzer Slogan";
            webNameSloganTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(webNameSloganTextBox, 3);
            webNameSloganTextBox.Size = new System.Drawing.Size(370, 30);
            webNameSloganTextBox.TabIndex = 3;
            webNameSloganTextBox.EditValueChanged += webNameSloganTextBox_EditValueChanged;
            // 
            // checkBoxWebsiteNameVisible
            // 
            myNormalTablePanel1.SetColumn(checkBoxWebsiteNameVisible, 0);
            checkBoxWebsiteNameVisible.Location = new System.Drawing.Point(0, 23);
            checkBoxWebsiteNameVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            checkBoxWebsiteNameVisible.Name = "checkBoxWebsiteNameVisible";
            checkBoxWebsiteNameVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkBoxWebsiteNameVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkBoxWebsiteNameVisible.Properties.Appearance.Options.UseFont = true;
            checkBoxWebsiteNameVisible.Properties.Appearance.Options.UseForeColor = true;
            checkBoxWebsiteNameVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkBoxWebsiteNameVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkBoxWebsiteNameVisible.Properties.AutoWidth = true;
            checkBoxWebsiteNameVisible.Properties.Caption = "Website-Name anzeigen:";
            myNormalTablePanel1.SetRow(checkBoxWebsiteNameVisible, 1);
            checkBoxWebsiteNameVisible.Size = new System.Drawing.Size(170, 17);
            checkBoxWebsiteNameVisible.TabIndex = 1;
            checkBoxWebsiteNameVisible.CheckedChanged += checkBoxWebsiteNameVisible_CheckedChanged;
            // 
            // WebsiteNameTextBox
            // 
            myNormalTablePanel1.SetColumn(WebsiteNameTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(WebsiteNameTextBox, 2);
            WebsiteNameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            WebsiteNameTextBox.Location = new System.Drawing.Point(18, 46);
            WebsiteNameTextBox.Margin = new System.Windows.Forms.Padding(18, 0, 0, 6);
            WebsiteNameTextBox.Name = "WebsiteNameTextBox";
            WebsiteNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            WebsiteNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            WebsiteNameTextBox.Properties.Appearance.Options.UseFont = true;
            WebsiteNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            WebsiteNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            WebsiteNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            WebsiteNameTextBox.Properties.AutoHeight = false;
            WebsiteNameTextBox.Properties.NullValuePrompt = "Name";
            WebsiteNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(WebsiteNameTextBox, 2);
            WebsiteNameTextBox.Size = new System.Drawing.Size(370, 30);
            WebsiteNameTextBox.TabIndex = 2;
            WebsiteNameTextBox.EditValueChanged += WebsiteNameTextBox_EditValueChanged;
            // 
            // texturizeInfoBox
            // 
            myNormalTablePanel1.SetColumn(texturizeInfoBox, 1);
            texturizeInfoBox.Cursor = System.Windows.Forms.Cursors.Hand;
            texturizeInfoBox.Dock = System.Windows.Forms.DockStyle.Top;
            texturizeInfoBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            texturizeInfoBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            texturizeInfoBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            texturizeInfoBox.Location = new System.Drawing.Point(372, 222);
            texturizeInfoBox.Margin = new System.Windows.Forms.Padding(0);
            texturizeInfoBox.MaximumSize = new System.Drawing.Size(16, 16);
            texturizeInfoBox.MinimumSize = new System.Drawing.Size(16, 16);
            texturizeInfoBox.Name = "texturizeInfoBox";
            myNormalTablePanel1.SetRow(texturizeInfoBox, 8);
            texturizeInfoBox.Size = new System.Drawing.Size(16, 16);
            texturizeInfoBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("texturizeInfoBox.SvgImage");
            texturizeInfoBox.TabIndex = 11;
            texturizeInfoBox.Text = "mySimpleSvgPictureControl1";
            toolTip1.SetToolTip(texturizeInfoBox, "Weitere Informationen");
            texturizeInfoBox.Click += texturizeInfoBox_Click;
            // 
            // texturizeCheckEdit
            // 
            myNormalTablePanel1.SetColumn(texturizeCheckEdit, 0);
            texturizeCheckEdit.Location = new System.Drawing.Point(0, 222);
            texturizeCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            texturizeCheckEdit.Name = "texturizeCheckEdit";
            texturizeCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            texturizeCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            texturizeCheckEdit.Properties.Appearance.Options.UseFont = true;
            texturizeCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            texturizeCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            texturizeCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            texturizeCheckEdit.Properties.AutoWidth = true;
            texturizeCheckEdit.Properties.Caption = "Texte typografisch formatieren (falls möglich)";
            myNormalTablePanel1.SetRow(texturizeCheckEdit, 8);
            texturizeCheckEdit.Size = new System.Drawing.Size(288, 17);
            texturizeCheckEdit.TabIndex = 10;
            // 
            // autoDarkModeCheckEdit
            // 
            myNormalTablePanel1.SetColumn(autoDarkModeCheckEdit, 0);
            autoDarkModeCheckEdit.Location = new System.Drawing.Point(0, 147);
            autoDarkModeCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
            autoDarkModeCheckEdit.Name = "autoDarkModeCheckEdit";
            autoDarkModeCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            autoDarkModeCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            autoDarkModeCheckEdit.Properties.Appearance.Options.UseFont = true;
            autoDarkModeCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            autoDarkModeCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            autoDarkModeCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            autoDarkModeCheckEdit.Properties.AutoWidth = true;
            autoDarkModeCheckEdit.Properties.Caption = "Automatischer Dunkelmodus für veröffentlichte Website";
            myNormalTablePanel1.SetRow(autoDarkModeCheckEdit, 5);
            autoDarkModeCheckEdit.Size = new System.Drawing.Size(347, 17);
            autoDarkModeCheckEdit.TabIndex = 5;
            autoDarkModeCheckEdit.CheckedChanged += autoDarkModeCheckEdit_CheckedChanged;
            // 
            // mySimpleSvgPictureControl1
            // 
            myNormalTablePanel1.SetColumn(mySimpleSvgPictureControl1, 1);
            mySimpleSvgPictureControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            mySimpleSvgPictureControl1.Dock = System.Windows.Forms.DockStyle.Top;
            mySimpleSvgPictureControl1.Font = new System.Drawing.Font("Segoe UI", 10F);
            mySimpleSvgPictureControl1.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl1.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl1.Location = new System.Drawing.Point(372, 147);
            mySimpleSvgPictureControl1.Margin = new System.Windows.Forms.Padding(0);
            mySimpleSvgPictureControl1.MaximumSize = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl1.MinimumSize = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl1.Name = "mySimpleSvgPictureControl1";
            myNormalTablePanel1.SetRow(mySimpleSvgPictureControl1, 5);
            mySimpleSvgPictureControl1.Size = new System.Drawing.Size(16, 16);
            mySimpleSvgPictureControl1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl1.SvgImage");
            mySimpleSvgPictureControl1.TabIndex = 6;
            mySimpleSvgPictureControl1.Text = "mySimpleSvgPictureControl1";
            toolTip1.SetToolTip(mySimpleSvgPictureControl1, "Weitere Informationen");
            mySimpleSvgPictureControl1.SizeChanged += mySimpleSvgPictureControl1_SizeChanged;
            mySimpleSvgPictureControl1.Click += mySimpleSvgPictureControl1_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F) });
            myNormalTablePanel1.Controls.Add(checkBoxLogoVisible);
            myNormalTablePanel1.Controls.Add(WebsiteNameTextBox);
            myNormalTablePanel1.Controls.Add(webNameSloganTextBox);
            myNormalTablePanel1.Controls.Add(texturizeInfoBox);
            myNormalTablePanel1.Controls.Add(mySimpleSvgPictureControl1);
            myNormalTablePanel1.Controls.Add(checkBoxWebsiteNameVisible);
            myNormalTablePanel1.Controls.Add(texturizeCheckEdit);
            myNormalTablePanel1.Controls.Add(checkBoxSearchFieldVisible);
            myNormalTablePanel1.Controls.Add(mySimpleSvgPictureControl2);
            myNormalTablePanel1.Controls.Add(autoDarkModeCheckEdit);
            myNormalTablePanel1.Controls.Add(showNorvoFenFooterLinkCheckEdit);
            myNormalTablePanel1.Controls.Add(showCopyrightCheckEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(388, 239);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectNameContentControl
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
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ConfigureWebProjectNameContentControl";
            Size = new System.Drawing.Size(388, 239);
            ((System.ComponentModel.ISupportInitialize)checkBoxSearchFieldVisible.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showCopyrightCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxLogoVisible.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showNorvoFenFooterLinkCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)webNameSloganTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)webNameSloganTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxWebsiteNameVisible.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)WebsiteNameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)WebsiteNameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)texturizeCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)autoDarkModeCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
