namespace NorvoFen.Main.UserManagement.Group
{
    public partial class UserGroupEditForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.optionsTabPageSelectorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
            this.tabControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
            this.groupTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.groupContent = new UserGroupGroupContentControl();
            this.memberTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.memberContent = new UserGroupMemberContentControl();
            this.informationTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            this.myGroupControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            this.informationContent = new UserGroupInformationContentControl();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTabPageSelectorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.groupTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl3)).BeginInit();
            this.myGroupControl3.SuspendLayout();
            this.memberTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).BeginInit();
            this.myGroupControl1.SuspendLayout();
            this.informationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl2)).BeginInit();
            this.myGroupControl2.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(394, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(492, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // optionsTabPageSelectorControl
            // 
            this.optionsTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.optionsTabPageSelectorControl.Location = new System.Drawing.Point(0, 1);
            this.optionsTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.optionsTabPageSelectorControl.Name = "optionsTabPageSelectorControl";
            this.optionsTabPageSelectorControl.Size = new System.Drawing.Size(159, 381);
            this.optionsTabPageSelectorControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(159, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.groupTabPage;
            this.tabControl.Size = new System.Drawing.Size(456, 381);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.groupTabPage,
            this.memberTabPage,
            this.informationTabPage});
            // 
            // groupTabPage
            // 
            this.groupTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.groupTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.groupTabPage.Controls.Add(this.myGroupControl3);
            this.groupTabPage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.groupTabPage.Name = "groupTabPage";
            this.groupTabPage.Size = new System.Drawing.Size(454, 356);
            this.groupTabPage.Text = "User group";
            // 
            // myGroupControl3
            // 
            this.myGroupControl3.Controls.Add(this.groupContent);
            this.myGroupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControl3.Location = new System.Drawing.Point(0, 0);
            this.myGroupControl3.Name = "myGroupControl3";
            this.myGroupControl3.Size = new System.Drawing.Size(454, 356);
            this.myGroupControl3.TabIndex = 23;
            this.myGroupControl3.Text = "Gruppe";
            // 
            // groupContent
            // 
            this.groupContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.groupContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.groupContent.Appearance.Options.UseBackColor = true;
            this.groupContent.Appearance.Options.UseFont = true;
            this.groupContent.Appearance.Options.UseForeColor = true;
            this.groupContent.AutoScrollPositionX = 0;
            this.groupContent.AutoScrollPositionY = 0;
            this.groupContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupContent.Location = new System.Drawing.Point(40, 40);
            this.groupContent.Name = "groupContent";
            this.groupContent.Size = new System.Drawing.Size(373, 275);
            this.groupContent.TabIndex = 7;
            // 
            // memberTabPage
            // 
            this.memberTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.memberTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.memberTabPage.Controls.Add(this.myGroupControl1);
            this.memberTabPage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.memberTabPage.Name = "memberTabPage";
            this.memberTabPage.Size = new System.Drawing.Size(454, 356);
            this.memberTabPage.Text = "Members";
            // 
            // myGroupControl1
            // 
            this.myGroupControl1.Controls.Add(this.memberContent);
            this.myGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.myGroupControl1.Name = "myGroupControl1";
            this.myGroupControl1.Size = new System.Drawing.Size(454, 356);
            this.myGroupControl1.TabIndex = 0;
            this.myGroupControl1.Text = "Mitglieder";
            // 
            // memberContent
            // 
            this.memberContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.memberContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.memberContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.memberContent.Appearance.Options.UseBackColor = true;
            this.memberContent.Appearance.Options.UseFont = true;
            this.memberContent.Appearance.Options.UseForeColor = true;
            this.memberContent.AutoScrollPositionX = 0;
            this.memberContent.AutoScrollPositionY = 0;
            this.memberContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memberContent.Location = new System.Drawing.Point(40, 40);
            this.memberContent.Name = "memberContent";
            this.memberContent.Size = new System.Drawing.Size(373, 275);
            this.memberContent.TabIndex = 0;
            // 
            // informationTabPage
            // 
            this.informationTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.informationTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.informationTabPage.Controls.Add(this.myGroupControl2);
            this.informationTabPage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.informationTabPage.Name = "informationTabPage";
            this.informationTabPage.Size = new System.Drawing.Size(454, 356);
            this.informationTabPage.Text = "Information";
            // 
            // myGroupControl2
            // 
            this.myGroupControl2.Controls.Add(this.informationContent);
            this.myGroupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGroupControl2.Location = new System.Drawing.Point(0, 0);
            this.myGroupControl2.Name = "myGroupControl2";
            this.myGroupControl2.Size = new System.Drawing.Size(454, 356);
            this.myGroupControl2.TabIndex = 23;
            this.myGroupControl2.Text = "Infos";
            // 
            // informationContent
            // 
            this.informationContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.informationContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.informationContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.informationContent.Appearance.Options.UseBackColor = true;
            this.informationContent.Appearance.Options.UseFont = true;
            this.informationContent.Appearance.Options.UseForeColor = true;
            this.informationContent.AutoScrollPositionX = 0;
            this.informationContent.AutoScrollPositionY = 0;
            this.informationContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.informationContent.Location = new System.Drawing.Point(40, 40);
            this.informationContent.Name = "informationContent";
            this.informationContent.Size = new System.Drawing.Size(373, 275);
            this.informationContent.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 382);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(615, 44);
            this.formBottomPanel1.TabIndex = 2;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(615, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(585, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // UserGroupEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(615, 426);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.optionsTabPageSelectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserGroupEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Benutzergruppe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserGroupEditForm_FormClosing);
            this.Load += new System.EventHandler(this.UserGroupEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.optionsTabPageSelectorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.groupTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl3)).EndInit();
            this.myGroupControl3.ResumeLayout(false);
            this.memberTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).EndInit();
            this.myGroupControl1.ResumeLayout(false);
            this.informationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGroupControl2)).EndInit();
            this.myGroupControl2.ResumeLayout(false);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl tabControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage groupTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage memberTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage informationTabPage;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl optionsTabPageSelectorControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private UserGroupGroupContentControl groupContent;
        private UserGroupMemberContentControl memberContent;
        private UserGroupInformationContentControl informationContent;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    }
}
