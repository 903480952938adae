namespace NorvoFen.Main.BuildPublish.Extended.DirtyItems
{
    partial class RawDirtyBuildItemsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.RenderItemCountLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.groupBox4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.RenderQueueItemDetailsPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            this.RenderQueueItemIDTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label16 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label17 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label18 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label19 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.RenderQueueItemTypeTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.RenderQueueItemDateTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.RenderQueueItemSourcePathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.RenderQueueItemDestinationPathTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.label20 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.CmdRemoveAllRenderQueueItems = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.webSettingsTabPageSelectorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
            this.xtraTabControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
            this.xtraTabPage1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            this.groupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.pagesContent = new NorvoFen.Main.BuildPublish.Extended.DirtyItems.RawDirtyBuildItemsPagesContentControl();
            this.xtraTabPage2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.jobsContent = new NorvoFen.Main.BuildPublish.Extended.DirtyItems.RawDirtyBuildItemsJobsContentControl();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDetailsPanel)).BeginInit();
            this.RenderQueueItemDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemIDTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemIDTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemTypeTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemTypeTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDateTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDateTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemSourcePathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemSourcePathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDestinationPathTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDestinationPathTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webSettingsTabPageSelectorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).BeginInit();
            this.myGroupControl1.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonClose.Appearance.Options.UseFont = true;
            this.buttonClose.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonClose.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonClose, 1);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonClose.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonClose.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonClose.Location = new System.Drawing.Point(521, 0);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
            this.buttonClose.Name = "buttonClose";
            this.tablePanel1.SetRow(this.buttonClose, 0);
            this.buttonClose.Size = new System.Drawing.Size(93, 26);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "SCHLIESSEN";
            this.buttonClose.WantDrawFocusRectangle = true;
            // 
            // RenderItemCountLabel
            // 
            this.RenderItemCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RenderItemCountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RenderItemCountLabel.IsGrayed = false;
            this.RenderItemCountLabel.Location = new System.Drawing.Point(9, 135);
            this.RenderItemCountLabel.Name = "RenderItemCountLabel";
            this.RenderItemCountLabel.Size = new System.Drawing.Size(63, 13);
            this.RenderItemCountLabel.TabIndex = 8;
            this.RenderItemCountLabel.Text = "{ItemCount}";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.RenderQueueItemDetailsPanel);
            this.groupBox4.Location = new System.Drawing.Point(12, 161);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(440, 174);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.Text = "Details";
            // 
            // RenderQueueItemDetailsPanel
            // 
            this.RenderQueueItemDetailsPanel.Controls.Add(this.RenderQueueItemIDTextBox);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.label16);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.label17);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.label18);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.label19);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.RenderQueueItemTypeTextBox);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.RenderQueueItemDateTextBox);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.RenderQueueItemSourcePathTextBox);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.RenderQueueItemDestinationPathTextBox);
            this.RenderQueueItemDetailsPanel.Controls.Add(this.label20);
            this.RenderQueueItemDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RenderQueueItemDetailsPanel.Location = new System.Drawing.Point(40, 40);
            this.RenderQueueItemDetailsPanel.Name = "RenderQueueItemDetailsPanel";
            this.RenderQueueItemDetailsPanel.Size = new System.Drawing.Size(359, 93);
            this.RenderQueueItemDetailsPanel.TabIndex = 0;
            // 
            // RenderQueueItemIDTextBox
            // 
            this.RenderQueueItemIDTextBox.Location = new System.Drawing.Point(100, 3);
            this.RenderQueueItemIDTextBox.Name = "RenderQueueItemIDTextBox";
            this.RenderQueueItemIDTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RenderQueueItemIDTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.RenderQueueItemIDTextBox.Properties.Appearance.Options.UseFont = true;
            this.RenderQueueItemIDTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.RenderQueueItemIDTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.RenderQueueItemIDTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.RenderQueueItemIDTextBox.Properties.AutoHeight = false;
            this.RenderQueueItemIDTextBox.Properties.NullValuePrompt = null;
            this.RenderQueueItemIDTextBox.Properties.ReadOnly = true;
            this.RenderQueueItemIDTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue)));
            this.RenderQueueItemIDTextBox.Size = new System.Drawing.Size(48, 30);
            this.RenderQueueItemIDTextBox.TabIndex = 1;
            this.RenderQueueItemIDTextBox.TabStop = false;
            // 
            // label16
            // 
            this.label16.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label16.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label16.Appearance.Options.UseFont = true;
            this.label16.Appearance.Options.UseForeColor = true;
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.IsGrayed = false;
            this.label16.Location = new System.Drawing.Point(3, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "ID:";
            // 
            // label17
            // 
            this.label17.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label17.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label17.Appearance.Options.UseFont = true;
            this.label17.Appearance.Options.UseForeColor = true;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.IsGrayed = false;
            this.label17.Location = new System.Drawing.Point(3, 32);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(31, 17);
            this.label17.TabIndex = 2;
            this.label17.Text = "Type:";
            // 
            // label18
            // 
            this.label18.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label18.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label18.Appearance.Options.UseFont = true;
            this.label18.Appearance.Options.UseForeColor = true;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.IsGrayed = false;
            this.label18.Location = new System.Drawing.Point(3, 58);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(30, 17);
            this.label18.TabIndex = 4;
            this.label18.Text = "Date:";
            // 
            // label19
            // 
            this.label19.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label19.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label19.Appearance.Options.UseFont = true;
            this.label19.Appearance.Options.UseForeColor = true;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.IsGrayed = false;
            this.label19.Location = new System.Drawing.Point(3, 84);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(73, 17);
            this.label19.TabIndex = 6;
            this.label19.Text = "Source path:";
            // 
            // RenderQueueItemTypeTextBox
            // 
            this.RenderQueueItemTypeTextBox.Location = new System.Drawing.Point(100, 29);
            this.RenderQueueItemTypeTextBox.Name = "RenderQueueItemTypeTextBox";
            this.RenderQueueItemTypeTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RenderQueueItemTypeTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.RenderQueueItemTypeTextBox.Properties.Appearance.Options.UseFont = true;
            this.RenderQueueItemTypeTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.RenderQueueItemTypeTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.RenderQueueItemTypeTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.RenderQueueItemTypeTextBox.Properties.AutoHeight = false;
            this.RenderQueueItemTypeTextBox.Properties.NullValuePrompt = null;
            this.RenderQueueItemTypeTextBox.Properties.ReadOnly = true;
            this.RenderQueueItemTypeTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue)));
            this.RenderQueueItemTypeTextBox.Size = new System.Drawing.Size(120, 30);
            this.RenderQueueItemTypeTextBox.TabIndex = 3;
            this.RenderQueueItemTypeTextBox.TabStop = false;
            // 
            // RenderQueueItemDateTextBox
            // 
            this.RenderQueueItemDateTextBox.Location = new System.Drawing.Point(100, 55);
            this.RenderQueueItemDateTextBox.Name = "RenderQueueItemDateTextBox";
            this.RenderQueueItemDateTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RenderQueueItemDateTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.RenderQueueItemDateTextBox.Properties.Appearance.Options.UseFont = true;
            this.RenderQueueItemDateTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.RenderQueueItemDateTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.RenderQueueItemDateTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.RenderQueueItemDateTextBox.Properties.AutoHeight = false;
            this.RenderQueueItemDateTextBox.Properties.NullValuePrompt = null;
            this.RenderQueueItemDateTextBox.Properties.ReadOnly = true;
            this.RenderQueueItemDateTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue)));
            this.RenderQueueItemDateTextBox.Size = new System.Drawing.Size(120, 30);
            this.RenderQueueItemDateTextBox.TabIndex = 5;
            this.RenderQueueItemDateTextBox.TabStop = false;
            // 
            // RenderQueueItemSourcePathTextBox
            // 
            this.RenderQueueItemSourcePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RenderQueueItemSourcePathTextBox.Location = new System.Drawing.Point(100, 81);
            this.RenderQueueItemSourcePathTextBox.Name = "RenderQueueItemSourcePathTextBox";
            this.RenderQueueItemSourcePathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RenderQueueItemSourcePathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.RenderQueueItemSourcePathTextBox.Properties.Appearance.Options.UseFont = true;
            this.RenderQueueItemSourcePathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.RenderQueueItemSourcePathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.RenderQueueItemSourcePathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.RenderQueueItemSourcePathTextBox.Properties.AutoHeight = false;
            this.RenderQueueItemSourcePathTextBox.Properties.NullValuePrompt = null;
            this.RenderQueueItemSourcePathTextBox.Properties.ReadOnly = true;
            this.RenderQueueItemSourcePathTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue)));
            this.RenderQueueItemSourcePathTextBox.Size = new System.Drawing.Size(256, 30);
            this.RenderQueueItemSourcePathTextBox.TabIndex = 7;
            this.RenderQueueItemSourcePathTextBox.TabStop = false;
            // 
            // RenderQueueItemDestinationPathTextBox
            // 
            this.RenderQueueItemDestinationPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RenderQueueItemDestinationPathTextBox.Location = new System.Drawing.Point(100, 107);
            this.RenderQueueItemDestinationPathTextBox.Name = "RenderQueueItemDestinationPathTextBox";
            this.RenderQueueItemDestinationPathTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RenderQueueItemDestinationPathTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.RenderQueueItemDestinationPathTextBox.Properties.Appearance.Options.UseFont = true;
            this.RenderQueueItemDestinationPathTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.RenderQueueItemDestinationPathTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.RenderQueueItemDestinationPathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.RenderQueueItemDestinationPathTextBox.Properties.AutoHeight = false;
            this.RenderQueueItemDestinationPathTextBox.Properties.NullValuePrompt = null;
            this.RenderQueueItemDestinationPathTextBox.Properties.ReadOnly = true;
            this.RenderQueueItemDestinationPathTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly) | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue)));
            this.RenderQueueItemDestinationPathTextBox.Size = new System.Drawing.Size(256, 30);
            this.RenderQueueItemDestinationPathTextBox.TabIndex = 9;
            this.RenderQueueItemDestinationPathTextBox.TabStop = false;
            // 
            // label20
            // 
            this.label20.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label20.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label20.Appearance.Options.UseFont = true;
            this.label20.Appearance.Options.UseForeColor = true;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.IsGrayed = false;
            this.label20.Location = new System.Drawing.Point(3, 110);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(98, 17);
            this.label20.TabIndex = 8;
            this.label20.Text = "Destination path:";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "ID";
            this.columnHeader9.Width = 35;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Type";
            this.columnHeader10.Width = 80;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Date";
            this.columnHeader11.Width = 57;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Source path";
            this.columnHeader12.Width = 81;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Destination path";
            this.columnHeader13.Width = 72;
            // 
            // CmdRemoveAllRenderQueueItems
            // 
            this.CmdRemoveAllRenderQueueItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdRemoveAllRenderQueueItems.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CmdRemoveAllRenderQueueItems.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdRemoveAllRenderQueueItems.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdRemoveAllRenderQueueItems.Location = new System.Drawing.Point(360, 41);
            this.CmdRemoveAllRenderQueueItems.Name = "CmdRemoveAllRenderQueueItems";
            this.CmdRemoveAllRenderQueueItems.Size = new System.Drawing.Size(92, 23);
            this.CmdRemoveAllRenderQueueItems.TabIndex = 7;
            this.CmdRemoveAllRenderQueueItems.Text = "REMOVE ALL";
            this.CmdRemoveAllRenderQueueItems.WantDrawFocusRectangle = false;
            // 
            // webSettingsTabPageSelectorControl
            // 
            this.webSettingsTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.webSettingsTabPageSelectorControl.Location = new System.Drawing.Point(0, 1);
            this.webSettingsTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.webSettingsTabPageSelectorControl.Name = "webSettingsTabPageSelectorControl";
            this.webSettingsTabPageSelectorControl.Size = new System.Drawing.Size(128, 477);
            this.webSettingsTabPageSelectorControl.TabIndex = 3;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(128, 1);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(516, 477);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.xtraTabPage1.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(514, 452);
            this.xtraTabPage1.Text = "Geänderte Seiten";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pagesContent);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(514, 452);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Seiten";
            // 
            // pagesContent
            // 
            this.pagesContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pagesContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pagesContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.pagesContent.Appearance.Options.UseBackColor = true;
            this.pagesContent.Appearance.Options.UseFont = true;
            this.pagesContent.Appearance.Options.UseForeColor = true;
            this.pagesContent.AutoScrollPositionX = 0;
            this.pagesContent.AutoScrollPositionY = 0;
            this.pagesContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagesContent.Location = new System.Drawing.Point(40, 40);
            this.pagesContent.Name = "pagesContent";
            this.pagesContent.Size = new System.Drawing.Size(433, 371);
            this.pagesContent.TabIndex = 1;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.xtraTabPage2.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPage2.Controls.Add(this.myGroupControl1);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(514, 452);
            this.xtraTabPage2.Text = "Geänderte Dateien";
            // 
            // myGroupControl1
            // 
            this.myGroupControl1.Controls.Add(this.jobsContent);
            this.myGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.myGroupControl1.Name = "myGroupControl1";
            this.myGroupControl1.Size = new System.Drawing.Size(514, 452);
            this.myGroupControl1.TabIndex = 4;
            this.myGroupControl1.Text = "Dateien";
            // 
            // jobsContent
            // 
            this.jobsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.jobsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.jobsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.jobsContent.Appearance.Options.UseBackColor = true;
            this.jobsContent.Appearance.Options.UseFont = true;
            this.jobsContent.Appearance.Options.UseForeColor = true;
            this.jobsContent.AutoScrollPositionX = 0;
            this.jobsContent.AutoScrollPositionY = 0;
            this.jobsContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jobsContent.Location = new System.Drawing.Point(40, 40);
            this.jobsContent.Name = "jobsContent";
            this.jobsContent.Size = new System.Drawing.Size(433, 371);
            this.jobsContent.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 478);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(644, 44);
            this.formBottomPanel1.TabIndex = 14;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(644, 1);
            this.formTopHorizontalLine.TabIndex = 15;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonClose);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(614, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // RawDirtyBuildItemsForm
            // 
            this.AcceptButton = this.buttonClose;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(644, 522);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.webSettingsTabPageSelectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RawDirtyBuildItemsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Geänderte Seiten und Dateien";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.rawDirtyBuildItemsForm_FormClosing);
            this.Load += new System.EventHandler(this.rawDirtyBuildItemsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDetailsPanel)).EndInit();
            this.RenderQueueItemDetailsPanel.ResumeLayout(false);
            this.RenderQueueItemDetailsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemIDTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemIDTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemTypeTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemTypeTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDateTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDateTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemSourcePathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemSourcePathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDestinationPathTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RenderQueueItemDestinationPathTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webSettingsTabPageSelectorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).EndInit();
            this.myGroupControl1.ResumeLayout(false);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClose;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl RenderItemCountLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupBox4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl RenderQueueItemDetailsPanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit RenderQueueItemIDTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label16;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label17;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label18;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label19;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit RenderQueueItemTypeTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit RenderQueueItemDateTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit RenderQueueItemSourcePathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit RenderQueueItemDestinationPathTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label20;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdRemoveAllRenderQueueItems;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl xtraTabControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage xtraTabPage1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage xtraTabPage2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl webSettingsTabPageSelectorControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private RawDirtyBuildItemsPagesContentControl pagesContent;
        private RawDirtyBuildItemsJobsContentControl jobsContent;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    }
}
