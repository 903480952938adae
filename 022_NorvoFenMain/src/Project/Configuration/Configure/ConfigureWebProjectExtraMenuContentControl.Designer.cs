namespace NorvoFen.Main.Project.Configuration.Configure
{
	partial class ConfigureWebProjectExtraMenuContentControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.name6TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.name5TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.name3TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.name4TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.name2TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.name1TextBox = new NorvoFen.Main.Project.Configuration.ExtraMenuLinkSelectButtonEdit();
			this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.labelControl20 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.labelControl18 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.labelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.checkBoxExtraMenuVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.checkBoxBreadcrumbsVisible = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.showLanguageSelectionCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.name6TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name6TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name5TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name5TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name3TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name3TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name4TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name4TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name2TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name2TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name1TextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.name1TextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxExtraMenuVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxBreadcrumbsVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showLanguageSelectionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// name6TextBox
			// 
			this.name6TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name6TextBox, 1);
			this.name6TextBox.Location = new System.Drawing.Point(61, 232);
			this.name6TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.name6TextBox.Name = "name6TextBox";
			this.name6TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name6TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name6TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name6TextBox.Properties.Appearance.Options.UseFont = true;
			this.name6TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name6TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name6TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name6TextBox.Properties.AutoHeight = false;
			this.name6TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name6TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name6TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name6TextBox, 7);
			this.name6TextBox.Size = new System.Drawing.Size(275, 30);
			this.name6TextBox.TabIndex = 13;
			this.name6TextBox.Changed += new System.EventHandler(this.name6TextBox_Changed);
			this.name6TextBox.EditValueChanged += new System.EventHandler(this.name6TextBox_EditValueChanged);
			// 
			// name5TextBox
			// 
			this.name5TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name5TextBox, 1);
			this.name5TextBox.Location = new System.Drawing.Point(61, 196);
			this.name5TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.name5TextBox.Name = "name5TextBox";
			this.name5TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name5TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name5TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name5TextBox.Properties.Appearance.Options.UseFont = true;
			this.name5TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name5TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name5TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name5TextBox.Properties.AutoHeight = false;
			this.name5TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name5TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name5TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name5TextBox, 6);
			this.name5TextBox.Size = new System.Drawing.Size(275, 30);
			this.name5TextBox.TabIndex = 11;
			this.name5TextBox.Changed += new System.EventHandler(this.name5TextBox_Changed);
			this.name5TextBox.EditValueChanged += new System.EventHandler(this.name5TextBox_EditValueChanged);
			// 
			// name3TextBox
			// 
			this.name3TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name3TextBox, 1);
			this.name3TextBox.Location = new System.Drawing.Point(61, 124);
			this.name3TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.name3TextBox.Name = "name3TextBox";
			this.name3TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name3TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name3TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name3TextBox.Properties.Appearance.Options.UseFont = true;
			this.name3TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name3TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name3TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name3TextBox.Properties.AutoHeight = false;
			this.name3TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name3TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name3TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name3TextBox, 4);
			this.name3TextBox.Size = new System.Drawing.Size(275, 30);
			this.name3TextBox.TabIndex = 7;
			this.name3TextBox.Changed += new System.EventHandler(this.buttonSelectLink3_Changed);
			this.name3TextBox.EditValueChanged += new System.EventHandler(this.name3TextBox_EditValueChanged);
			// 
			// name4TextBox
			// 
			this.name4TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name4TextBox, 1);
			this.name4TextBox.Location = new System.Drawing.Point(61, 160);
			this.name4TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.name4TextBox.Name = "name4TextBox";
			this.name4TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name4TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name4TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name4TextBox.Properties.Appearance.Options.UseFont = true;
			this.name4TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name4TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name4TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name4TextBox.Properties.AutoHeight = false;
			this.name4TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name4TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name4TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name4TextBox, 5);
			this.name4TextBox.Size = new System.Drawing.Size(275, 30);
			this.name4TextBox.TabIndex = 9;
			this.name4TextBox.Changed += new System.EventHandler(this.name4TextBox_Changed);
			this.name4TextBox.EditValueChanged += new System.EventHandler(this.name4TextBox_EditValueChanged);
			// 
			// myLabelControl4
			// 
			this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl4.Appearance.Options.UseFont = true;
			this.myLabelControl4.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl4, 0);
			this.myLabelControl4.IsGrayed = false;
			this.myLabelControl4.Location = new System.Drawing.Point(18, 238);
			this.myLabelControl4.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.myLabelControl4.Name = "myLabelControl4";
			this.myNormalTablePanel1.SetRow(this.myLabelControl4, 7);
			this.myLabelControl4.Size = new System.Drawing.Size(36, 17);
			this.myLabelControl4.TabIndex = 12;
			this.myLabelControl4.Text = "Link 6:"; //$NON-NLS-1
			// 
			// name2TextBox
			// 
			this.name2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name2TextBox, 1);
			this.name2TextBox.Location = new System.Drawing.Point(61, 88);
			this.name2TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.name2TextBox.Name = "name2TextBox";
			this.name2TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name2TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name2TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name2TextBox.Properties.Appearance.Options.UseFont = true;
			this.name2TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name2TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name2TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name2TextBox.Properties.AutoHeight = false;
			this.name2TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name2TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name2TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name2TextBox, 3);
			this.name2TextBox.Size = new System.Drawing.Size(275, 30);
			this.name2TextBox.TabIndex = 5;
			this.name2TextBox.Changed += new System.EventHandler(this.buttonSelectLink2_Changed);
			this.name2TextBox.EditValueChanged += new System.EventHandler(this.name2TextBox_EditValueChanged);
			// 
			// myLabelControl3
			// 
			this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl3.Appearance.Options.UseFont = true;
			this.myLabelControl3.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl3, 0);
			this.myLabelControl3.IsGrayed = false;
			this.myLabelControl3.Location = new System.Drawing.Point(18, 202);
			this.myLabelControl3.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.myLabelControl3.Name = "myLabelControl3";
			this.myNormalTablePanel1.SetRow(this.myLabelControl3, 6);
			this.myLabelControl3.Size = new System.Drawing.Size(36, 17);
			this.myLabelControl3.TabIndex = 10;
			this.myLabelControl3.Text = "Link 5:"; //$NON-NLS-1
			// 
			// name1TextBox
			// 
			this.name1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel1.SetColumn(this.name1TextBox, 1);
			this.name1TextBox.Location = new System.Drawing.Point(61, 52);
			this.name1TextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.name1TextBox.Name = "name1TextBox";
			this.name1TextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name1TextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.name1TextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.name1TextBox.Properties.Appearance.Options.UseFont = true;
			this.name1TextBox.Properties.Appearance.Options.UseForeColor = true;
			this.name1TextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.name1TextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.name1TextBox.Properties.AutoHeight = false;
			this.name1TextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.name1TextBox.Properties.NullValuePrompt = "Angezeigter Name"; //$NON-NLS-1
			this.name1TextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused)));
			this.myNormalTablePanel1.SetRow(this.name1TextBox, 2);
			this.name1TextBox.Size = new System.Drawing.Size(275, 30);
			this.name1TextBox.TabIndex = 3;
			this.name1TextBox.Changed += new System.EventHandler(this.buttonSelectLink1_Changed);
			this.name1TextBox.EditValueChanged += new System.EventHandler(this.name1TextBox_EditValueChanged);
			// 
			// myLabelControl2
			// 
			this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl2.Appearance.Options.UseFont = true;
			this.myLabelControl2.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
			this.myLabelControl2.IsGrayed = false;
			this.myLabelControl2.Location = new System.Drawing.Point(18, 166);
			this.myLabelControl2.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.myLabelControl2.Name = "myLabelControl2";
			this.myNormalTablePanel1.SetRow(this.myLabelControl2, 5);
			this.myLabelControl2.Size = new System.Drawing.Size(36, 17);
			this.myLabelControl2.TabIndex = 8;
			this.myLabelControl2.Text = "Link 4:"; //$NON-NLS-1
			// 
			// labelControl20
			// 
			this.labelControl20.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.labelControl20.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.labelControl20.Appearance.Options.UseFont = true;
			this.labelControl20.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.labelControl20, 0);
			this.labelControl20.IsGrayed = false;
			this.labelControl20.Location = new System.Drawing.Point(18, 130);
			this.labelControl20.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.labelControl20.Name = "labelControl20";
			this.myNormalTablePanel1.SetRow(this.labelControl20, 4);
			this.labelControl20.Size = new System.Drawing.Size(36, 17);
			this.labelControl20.TabIndex = 6;
			this.labelControl20.Text = "Link 3:"; //$NON-NLS-1
			// 
			// labelControl18
			// 
			this.labelControl18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.labelControl18.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.labelControl18.Appearance.Options.UseFont = true;
			this.labelControl18.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.labelControl18, 0);
			this.labelControl18.IsGrayed = false;
			this.labelControl18.Location = new System.Drawing.Point(18, 94);
			this.labelControl18.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.labelControl18.Name = "labelControl18";
			this.myNormalTablePanel1.SetRow(this.labelControl18, 3);
			this.labelControl18.Size = new System.Drawing.Size(36, 17);
			this.labelControl18.TabIndex = 4;
			this.labelControl18.Text = "Link 2:"; //$NON-NLS-1
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.labelControl6.Appearance.Options.UseFont = true;
			this.labelControl6.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.labelControl6, 0);
			this.labelControl6.IsGrayed = false;
			this.labelControl6.Location = new System.Drawing.Point(18, 58);
			this.labelControl6.Margin = new System.Windows.Forms.Padding(18, 3, 7, 3);
			this.labelControl6.Name = "labelControl6";
			this.myNormalTablePanel1.SetRow(this.labelControl6, 2);
			this.labelControl6.Size = new System.Drawing.Size(36, 17);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Link 1:"; //$NON-NLS-1
			// 
			// checkBoxExtraMenuVisible
			// 
			this.myNormalTablePanel1.SetColumn(this.checkBoxExtraMenuVisible, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.checkBoxExtraMenuVisible, 2);
			this.checkBoxExtraMenuVisible.Location = new System.Drawing.Point(0, 29);
			this.checkBoxExtraMenuVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.checkBoxExtraMenuVisible.Name = "checkBoxExtraMenuVisible";
			this.checkBoxExtraMenuVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.checkBoxExtraMenuVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.checkBoxExtraMenuVisible.Properties.Appearance.Options.UseFont = true;
			this.checkBoxExtraMenuVisible.Properties.Appearance.Options.UseForeColor = true;
			this.checkBoxExtraMenuVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.checkBoxExtraMenuVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.checkBoxExtraMenuVisible.Properties.AutoWidth = true;
			this.checkBoxExtraMenuVisible.Properties.Caption = "Zusatz-Links anzeigen"; //$NON-NLS-1
			this.myNormalTablePanel1.SetRow(this.checkBoxExtraMenuVisible, 1);
			this.checkBoxExtraMenuVisible.Size = new System.Drawing.Size(150, 17);
			this.checkBoxExtraMenuVisible.TabIndex = 1;
			this.checkBoxExtraMenuVisible.CheckedChanged += new System.EventHandler(this.checkBoxExtraMenuVisible_CheckedChanged);
			// 
			// checkBoxBreadcrumbsVisible
			// 
			this.myNormalTablePanel1.SetColumn(this.checkBoxBreadcrumbsVisible, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.checkBoxBreadcrumbsVisible, 2);
			this.checkBoxBreadcrumbsVisible.Location = new System.Drawing.Point(0, 0);
			this.checkBoxBreadcrumbsVisible.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.checkBoxBreadcrumbsVisible.Name = "checkBoxBreadcrumbsVisible";
			this.checkBoxBreadcrumbsVisible.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.checkBoxBreadcrumbsVisible.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.checkBoxBreadcrumbsVisible.Properties.Appearance.Options.UseFont = true;
			this.checkBoxBreadcrumbsVisible.Properties.Appearance.Options.UseForeColor = true;
			this.checkBoxBreadcrumbsVisible.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.checkBoxBreadcrumbsVisible.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.checkBoxBreadcrumbsVisible.Properties.AutoWidth = true;
			this.checkBoxBreadcrumbsVisible.Properties.Caption = "Navigationspfad anzeigen"; //$NON-NLS-1
			this.myNormalTablePanel1.SetRow(this.checkBoxBreadcrumbsVisible, 0);
			this.checkBoxBreadcrumbsVisible.Size = new System.Drawing.Size(176, 17);
			this.checkBoxBreadcrumbsVisible.TabIndex = 0;
			this.checkBoxBreadcrumbsVisible.CheckedChanged += new System.EventHandler(this.checkBoxBreadcrumbNavigationVisible_CheckedChanged);
			// 
			// showLanguageSelectionCheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.showLanguageSelectionCheckEdit, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.showLanguageSelectionCheckEdit, 2);
			this.showLanguageSelectionCheckEdit.Location = new System.Drawing.Point(0, 274);
			this.showLanguageSelectionCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.showLanguageSelectionCheckEdit.Name = "showLanguageSelectionCheckEdit";
			this.showLanguageSelectionCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.showLanguageSelectionCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.showLanguageSelectionCheckEdit.Properties.Appearance.Options.UseFont = true;
			this.showLanguageSelectionCheckEdit.Properties.Appearance.Options.UseForeColor = true;
			this.showLanguageSelectionCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.showLanguageSelectionCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.showLanguageSelectionCheckEdit.Properties.AutoWidth = true;
			this.showLanguageSelectionCheckEdit.Properties.Caption = "Sprachauswahl anzeigen"; //$NON-NLS-1
			this.myNormalTablePanel1.SetRow(this.showLanguageSelectionCheckEdit, 8);
			this.showLanguageSelectionCheckEdit.Size = new System.Drawing.Size(166, 17);
			this.showLanguageSelectionCheckEdit.TabIndex = 14;
			this.showLanguageSelectionCheckEdit.CheckedChanged += new System.EventHandler(this.checkBoxBreadcrumbNavigationVisible_CheckedChanged);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.showLanguageSelectionCheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.checkBoxBreadcrumbsVisible);
			this.myNormalTablePanel1.Controls.Add(this.checkBoxExtraMenuVisible);
			this.myNormalTablePanel1.Controls.Add(this.labelControl6);
			this.myNormalTablePanel1.Controls.Add(this.labelControl18);
			this.myNormalTablePanel1.Controls.Add(this.labelControl20);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
			this.myNormalTablePanel1.Controls.Add(this.name6TextBox);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl3);
			this.myNormalTablePanel1.Controls.Add(this.name5TextBox);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl4);
			this.myNormalTablePanel1.Controls.Add(this.name4TextBox);
			this.myNormalTablePanel1.Controls.Add(this.name3TextBox);
			this.myNormalTablePanel1.Controls.Add(this.name1TextBox);
			this.myNormalTablePanel1.Controls.Add(this.name2TextBox);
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
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(336, 291);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// ConfigureWebProjectExtraMenuContentControl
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
			this.Name = "ConfigureWebProjectExtraMenuContentControl";
			this.Size = new System.Drawing.Size(336, 291);
			((System.ComponentModel.ISupportInitialize)(this.name6TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name6TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name5TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name5TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name3TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name3TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name4TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name4TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name2TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name2TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name1TextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.name1TextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxExtraMenuVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxBreadcrumbsVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showLanguageSelectionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private ExtraMenuLinkSelectButtonEdit name6TextBox;
		private ExtraMenuLinkSelectButtonEdit name5TextBox;
		private ExtraMenuLinkSelectButtonEdit name3TextBox;
		private ExtraMenuLinkSelectButtonEdit name4TextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
		private ExtraMenuLinkSelectButtonEdit name2TextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
		private ExtraMenuLinkSelectButtonEdit name1TextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl20;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl18;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl6;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxExtraMenuVisible;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit checkBoxBreadcrumbsVisible;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showLanguageSelectionCheckEdit;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
