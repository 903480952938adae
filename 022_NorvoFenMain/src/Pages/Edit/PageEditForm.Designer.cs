#nullable enable

namespace NorvoFen.Main.Pages.Edit
{
    partial class PageEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) ) components.Dispose();
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pageConfigurationTabPageSelectorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
            tabControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
            pageSettingsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            groupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            pageContent = new PageEditPageContentControl(); 
            seoSettingsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            myGroupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            seoContent = new PageEditSeoContentControl(); 
            openGraphTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            openGraphGroupControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            openGraphContent = new PageEditOpenGraphContentControl(); 
            visibilitySettingsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            groupControl10 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            visibilityContent = new PageEditVisibilityContentControl(); 
            areasTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            areasGroupControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            areasContent = new PageEditAreasContentControl(); 
            attributesTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            groupControl7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            attributesContent = new PageEditAttributesContentControl(); 
            permissionsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            groupControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            permissionsEditControl = new Permissions.PagePermissionsEditUserControl();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)pageConfigurationTabPageSelectorControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            pageSettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            seoSettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myGroupControl1).BeginInit();
            myGroupControl1.SuspendLayout();
            openGraphTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)openGraphGroupControl).BeginInit();
            openGraphGroupControl.SuspendLayout();
            visibilitySettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl10).BeginInit();
            groupControl10.SuspendLayout();
            areasTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)areasGroupControl).BeginInit();
            areasGroupControl.SuspendLayout();
            attributesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl7).BeginInit();
            groupControl7.SuspendLayout();
            permissionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl5).BeginInit();
            groupControl5.SuspendLayout();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) tablePanel1 ).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pageConfigurationTabPageSelectorControl
            // 
            pageConfigurationTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            pageConfigurationTabPageSelectorControl.Location = new System.Drawing.Point(0, 1);
            pageConfigurationTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            pageConfigurationTabPageSelectorControl.Name = "pageConfigurationTabPageSelectorControl";
            pageConfigurationTabPageSelectorControl.Size = new System.Drawing.Size(158, 523);
            pageConfigurationTabPageSelectorControl.TabIndex = 0;

            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(158, 1);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = pageSettingsTabPage;
            tabControl.Size = new System.Drawing.Size(616, 523);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pageSettingsTabPage, seoSettingsTabPage, openGraphTabPage, visibilitySettingsTabPage, areasTabPage, attributesTabPage, permissionsTabPage });
            tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
            // 
            // pageSettingsTabPage
            // 
            pageSettingsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            pageSettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            pageSettingsTabPage.Controls.Add(groupControl1);
            pageSettingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            pageSettingsTabPage.Name = "pageSettingsTabPage";
            pageSettingsTabPage.Size = new System.Drawing.Size(614, 498);
            pageSettingsTabPage.Text = "Name && SEO";

            groupControl1.AutoSize = true;
            groupControl1.Controls.Add(pageContent);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Margin = new System.Windows.Forms.Padding(0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(614, 498);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Name";

            pageContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            pageContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            pageContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            pageContent.Appearance.Options.UseBackColor = true;
            pageContent.Appearance.Options.UseFont = true;
            pageContent.Appearance.Options.UseForeColor = true;
            pageContent.AutoScrollPositionX = 0;
            pageContent.AutoScrollPositionY = 0;
            pageContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageContent.Dock = System.Windows.Forms.DockStyle.Fill;
            pageContent.Location = new System.Drawing.Point(40, 40);
            pageContent.Margin = new System.Windows.Forms.Padding(0);
            pageContent.Name = "pageContent";
            pageContent.Size = new System.Drawing.Size(533, 417);
            pageContent.TabIndex = 12;

            // 
            // seoSettingsTabPage
            //
            seoSettingsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            seoSettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            seoSettingsTabPage.Controls.Add(myGroupControl1);
            seoSettingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            seoSettingsTabPage.Name = "seoSettingsTabPage";
            seoSettingsTabPage.Size = new System.Drawing.Size(614, 498);
            seoSettingsTabPage.Text = "Google";

            myGroupControl1.Controls.Add(seoContent);
            myGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            myGroupControl1.Location = new System.Drawing.Point(0, 0);
            myGroupControl1.Name = "myGroupControl1";
            myGroupControl1.Size = new System.Drawing.Size(614, 498);
            myGroupControl1.TabIndex = 0;
            myGroupControl1.Tag = "Google";
            myGroupControl1.Text = "Google";

            seoContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            seoContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            seoContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            seoContent.Appearance.Options.UseBackColor = true;
            seoContent.Appearance.Options.UseFont = true;
            seoContent.Appearance.Options.UseForeColor = true;
            seoContent.AutoScrollPositionX = 0;
            seoContent.AutoScrollPositionY = 0;
            seoContent.Dock = System.Windows.Forms.DockStyle.Fill;
            seoContent.Location = new System.Drawing.Point(40, 40);
            seoContent.Name = "seoContent";
            seoContent.Size = new System.Drawing.Size(533, 417);
            seoContent.TabIndex = 14;

            // 
            // openGraphTabPage
            // 
            openGraphTabPage.Controls.Add(openGraphGroupControl);
            openGraphTabPage.Name = "openGraphTabPage";
            openGraphTabPage.Size = new System.Drawing.Size(614, 498);
            openGraphTabPage.Text = "Open Graph";

            openGraphGroupControl.Controls.Add(openGraphContent);
            openGraphGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            openGraphGroupControl.Location = new System.Drawing.Point(0, 0);
            openGraphGroupControl.Name = "openGraphGroupControl";
            openGraphGroupControl.Size = new System.Drawing.Size(614, 498);
            openGraphGroupControl.TabIndex = 1;
            openGraphGroupControl.Tag = "Open Graph";
            openGraphGroupControl.Text = "Open Graph";

            openGraphContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            openGraphContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            openGraphContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            openGraphContent.Appearance.Options.UseBackColor = true;
            openGraphContent.Appearance.Options.UseFont = true;
            openGraphContent.Appearance.Options.UseForeColor = true;
            openGraphContent.AutoScrollPositionX = 0;
            openGraphContent.AutoScrollPositionY = 0;
            openGraphContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            openGraphContent.Dock = System.Windows.Forms.DockStyle.Fill;
            openGraphContent.Location = new System.Drawing.Point(40, 40);
            openGraphContent.Margin = new System.Windows.Forms.Padding(0);
            openGraphContent.Name = "openGraphContent";
            openGraphContent.Size = new System.Drawing.Size(533, 417);
            openGraphContent.TabIndex = 0;
            // 
            // visibilitySettingsTabPage
            // 
            visibilitySettingsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            visibilitySettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            visibilitySettingsTabPage.Controls.Add(groupControl10);
            visibilitySettingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            visibilitySettingsTabPage.Name = "visibilitySettingsTabPage";
            visibilitySettingsTabPage.Size = new System.Drawing.Size(614, 498);
            visibilitySettingsTabPage.Tag = "";
            visibilitySettingsTabPage.Text = "Sichtbarkeit";

            groupControl10.Controls.Add(visibilityContent);
            groupControl10.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl10.Location = new System.Drawing.Point(0, 0);
            groupControl10.Name = "groupControl10";
            groupControl10.Size = new System.Drawing.Size(614, 498);
            groupControl10.TabIndex = 0;
            groupControl10.Text = "Sichtbarkeit";

            visibilityContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            visibilityContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            visibilityContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            visibilityContent.Appearance.Options.UseBackColor = true;
            visibilityContent.Appearance.Options.UseFont = true;
            visibilityContent.Appearance.Options.UseForeColor = true;
            visibilityContent.AutoScrollPositionX = 0;
            visibilityContent.AutoScrollPositionY = 0;
            visibilityContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            visibilityContent.Dock = System.Windows.Forms.DockStyle.Fill;
            visibilityContent.Location = new System.Drawing.Point(40, 40);
            visibilityContent.Name = "visibilityContent";
            visibilityContent.Size = new System.Drawing.Size(533, 417);
            visibilityContent.TabIndex = 8;

            // 
            // areasTabPage
            // 
            areasTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            areasTabPage.Appearance.PageClient.Options.UseBackColor = true;
            areasTabPage.Controls.Add(areasGroupControl);
            areasTabPage.Margin = new System.Windows.Forms.Padding(0);
            areasTabPage.Name = "areasTabPage";
            areasTabPage.Size = new System.Drawing.Size(614, 498);
            areasTabPage.Text = "Bereiche";
            //
            // areasGroupControl
            // 
            areasGroupControl.Controls.Add(areasContent);
            areasGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            areasGroupControl.Location = new System.Drawing.Point(0, 0);
            areasGroupControl.Name = "areasGroupControl";
            areasGroupControl.Size = new System.Drawing.Size(614, 498);
            areasGroupControl.TabIndex = 0;
            areasGroupControl.Text = "Bereiche";

            areasContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            areasContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            areasContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            areasContent.Appearance.Options.UseBackColor = true;
            areasContent.Appearance.Options.UseFont = true;
            areasContent.Appearance.Options.UseForeColor = true;
            areasContent.AutoScrollPositionX = 0;
            areasContent.AutoScrollPositionY = 0;
            areasContent.Dock = System.Windows.Forms.DockStyle.Fill;
            areasContent.Location = new System.Drawing.Point(40, 40);
            areasContent.Name = "areasContent";
            areasContent.Size = new System.Drawing.Size(533, 417);
            areasContent.TabIndex = 30;

            // 
            // attributesTabPage
            // 
            attributesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            attributesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            attributesTabPage.Controls.Add(groupControl7);
            attributesTabPage.Margin = new System.Windows.Forms.Padding(0);
            attributesTabPage.Name = "attributesTabPage";
            attributesTabPage.Size = new System.Drawing.Size(614, 498);
            attributesTabPage.Tag = "1";
            attributesTabPage.Text = "Attribute";
            // 
            // groupControl7
            // 
            groupControl7.Controls.Add(attributesContent);
            groupControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl7.Location = new System.Drawing.Point(0, 0);
            groupControl7.Name = "groupControl7";
            groupControl7.Size = new System.Drawing.Size(614, 498);
            groupControl7.TabIndex = 0;
            groupControl7.Text = "Attribute";
            // 
            // attributesContent
            // 
            attributesContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            attributesContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            attributesContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            attributesContent.Appearance.Options.UseBackColor = true;
            attributesContent.Appearance.Options.UseFont = true;
            attributesContent.Appearance.Options.UseForeColor = true;
            attributesContent.AutoScrollPositionX = 0;
            attributesContent.AutoScrollPositionY = 0;
            attributesContent.Dock = System.Windows.Forms.DockStyle.Fill;
            attributesContent.Location = new System.Drawing.Point(40, 40);
            attributesContent.Name = "attributesContent";
            attributesContent.Size = new System.Drawing.Size(533, 417);
            attributesContent.TabIndex = 5;
            // 
            // permissionsTabPage
            // 
            permissionsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            permissionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            permissionsTabPage.Controls.Add(groupControl5);
            permissionsTabPage.Margin = new System.Windows.Forms.Padding(0);
            permissionsTabPage.Name = "permissionsTabPage";
            permissionsTabPage.Size = new System.Drawing.Size(614, 498);
            permissionsTabPage.Tag = "1";
            permissionsTabPage.Text = "Berechtigungen";
            // 
            // groupControl5
            // 
            groupControl5.Controls.Add(permissionsEditControl);
            groupControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl5.Location = new System.Drawing.Point(0, 0);
            groupControl5.Name = "groupControl5";
            groupControl5.Size = new System.Drawing.Size(614, 498);
            groupControl5.TabIndex = 0;
            groupControl5.Text = "Rechte";
            // 
            // permissionsEditControl
            // 
            permissionsEditControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            permissionsEditControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            permissionsEditControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            permissionsEditControl.Appearance.Options.UseBackColor = true;
            permissionsEditControl.Appearance.Options.UseFont = true;
            permissionsEditControl.Appearance.Options.UseForeColor = true;
            permissionsEditControl.AutoScrollPositionX = 0;
            permissionsEditControl.AutoScrollPositionY = 0;
            permissionsEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            permissionsEditControl.Location = new System.Drawing.Point(40, 40);
            permissionsEditControl.Margin = new System.Windows.Forms.Padding(0);
            permissionsEditControl.Name = "permissionsEditControl";
            permissionsEditControl.Size = new System.Drawing.Size(533, 417);
            permissionsEditControl.TabIndex = 0;
            //
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 524);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(774, 44);
            formBottomPanel1.TabIndex = 1;

            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(744, 26);
            tablePanel1.TabIndex = 0;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 1);
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(553, 0);
            buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(651, 0);
            buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;

            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(774, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // PageEditForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor =System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(774, 568);
            Controls.Add(tabControl);
            Controls.Add(pageConfigurationTabPageSelectorControl);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PageEditForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Seite";
            Load += PageEditFormNew_Load;
            Shown += PageEditForm_Shown;
            ((System.ComponentModel.ISupportInitialize)pageConfigurationTabPageSelectorControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            pageSettingsTabPage.ResumeLayout(false);
            pageSettingsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            seoSettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myGroupControl1).EndInit();
            myGroupControl1.ResumeLayout(false);
            openGraphTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)openGraphGroupControl).EndInit();
            openGraphGroupControl.ResumeLayout(false);
            visibilitySettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl10).EndInit();
            groupControl10.ResumeLayout(false);
            areasTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)areasGroupControl).EndInit();
            areasGroupControl.ResumeLayout(false);
            attributesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl7).EndInit();
            groupControl7.ResumeLayout(false);
            permissionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl5).EndInit();
            groupControl5.ResumeLayout(false);
            formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) tablePanel1 ).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl pageConfigurationTabPageSelectorControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl tabControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage pageSettingsTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage permissionsTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupControl5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage attributesTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupControl7;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage visibilitySettingsTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs groupControl10;
        private Permissions.PagePermissionsEditUserControl permissionsEditControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage seoSettingsTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage areasTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs areasGroupControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private PageEditPageContentControl pageContent;
        private PageEditSeoContentControl seoContent;
        private PageEditVisibilityContentControl visibilityContent;
        private PageEditAreasContentControl areasContent;
        private PageEditAttributesContentControl attributesContent;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage openGraphTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs openGraphGroupControl;
        private PageEditOpenGraphContentControl openGraphContent;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    }
}
