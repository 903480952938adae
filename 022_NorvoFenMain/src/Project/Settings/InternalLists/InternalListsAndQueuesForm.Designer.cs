using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

namespace NorvoFen.Main.Project.Settings.InternalLists
{
    partial class InternalListsAndQueuesForm
    {
        private System.ComponentModel.IContainer components = null;
        private MySimpleButton CmdOK;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage publishingTabPage;
        private MyArrowImageListBoxWithPaddingControl webSettingsTabPageSelectorControl;
        private FormBottomPanel formBottomPanel1;
        private MyGroupControlForArrowDialogs renderingGroupControl;
        private MyGroupControlForArrowDialogs publishingGroupControl;
        private MyHelperXtraTabPage renderingTabPage;
        private MyHelperXtraTabPage pagesTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private InternalListsAndQueuesRenderingContentControl renderingContent;
        private InternalListsAndQueuesPublishingContentControl publishingContent;
        private InternalListsAndQueuesPagesContentControl pagesContent;
        private MyFooterTablePanel tablePanel1;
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
            CmdOK = new MySimpleButton();
            webSettingsTabPageSelectorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
            tabControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
            renderingTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            renderingGroupControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            renderingContent = new InternalListsAndQueuesRenderingContentControl();
            publishingTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            publishingGroupControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            publishingContent = new InternalListsAndQueuesPublishingContentControl();
            pagesTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            myGroupControlForArrowDialogs1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
            pagesContent = new InternalListsAndQueuesPagesContentControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)webSettingsTabPageSelectorControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            renderingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)renderingGroupControl).BeginInit();
            renderingGroupControl.SuspendLayout();
            publishingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)publishingGroupControl).BeginInit();
            publishingGroupControl.SuspendLayout();
            pagesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myGroupControlForArrowDialogs1).BeginInit();
            myGroupControlForArrowDialogs1.SuspendLayout();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(531, 0);
            CmdOK.Margin = new System.Windows.Forms.Padding(0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "SCHLIESSEN";
            CmdOK.WantDrawFocusRectangle = true;
            // 
            // webSettingsTabPageSelectorControl
            // 
            webSettingsTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
            webSettingsTabPageSelectorControl.Location = new System.Drawing.Point(0, 1);
            webSettingsTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            webSettingsTabPageSelectorControl.Name = "webSettingsTabPageSelectorControl";
            webSettingsTabPageSelectorControl.Size = new System.Drawing.Size(177, 418);
            webSettingsTabPageSelectorControl.TabIndex = 2;
            // 
            // tabControl
            // 
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(177, 1);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = renderingTabPage;
            tabControl.Size = new System.Drawing.Size(477, 418);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { publishingTabPage, renderingTabPage, pagesTabPage });
            // 
            // renderingTabPage
            // 
            renderingTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            renderingTabPage.Appearance.PageClient.Options.UseBackColor = true;
            renderingTabPage.Controls.Add(renderingGroupControl);
            renderingTabPage.Margin = new System.Windows.Forms.Padding(0);
            renderingTabPage.Name = "renderingTabPage";
            renderingTabPage.Size = new System.Drawing.Size(475, 393);
            renderingTabPage.Text = "Rendering";
            // 
            // renderingGroupControl
            // 
            renderingGroupControl.Controls.Add(renderingContent);
            renderingGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            renderingGroupControl.Location = new System.Drawing.Point(0, 0);
            renderingGroupControl.Name = "renderingGroupControl";
            renderingGroupControl.Size = new System.Drawing.Size(475, 393);
            renderingGroupControl.TabIndex = 3;
            renderingGroupControl.Text = "Erstellen";
            // 
            // renderingContent
            // 
            renderingContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            renderingContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            renderingContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            renderingContent.Appearance.Options.UseBackColor = true;
            renderingContent.Appearance.Options.UseFont = true;
            renderingContent.Appearance.Options.UseForeColor = true;
            renderingContent.AutoScrollPositionX = 0;
            renderingContent.AutoScrollPositionY = 0;
            renderingContent.AutoSize = true;
            renderingContent.Dock = System.Windows.Forms.DockStyle.Fill;
            renderingContent.Location = new System.Drawing.Point(40, 40);
            renderingContent.Name = "renderingContent";
            renderingContent.Size = new System.Drawing.Size(394, 312);
            renderingContent.TabIndex = 3;
            // 
            // publishingTabPage
            // 
            publishingTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            publishingTabPage.Appearance.PageClient.Options.UseBackColor = true;
            publishingTabPage.Controls.Add(publishingGroupControl);
            publishingTabPage.Margin = new System.Windows.Forms.Padding(0);
            publishingTabPage.Name = "publishingTabPage";
            publishingTabPage.Size = new System.Drawing.Size(475, 393);
            publishingTabPage.Text = "Publishing";
            // 
            // publishingGroupControl
            // 
            publishingGroupControl.Controls.Add(publishingContent);
            publishingGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            publishingGroupControl.Location = new System.Drawing.Point(0, 0);
            publishingGroupControl.Name = "publishingGroupControl";
            publishingGroupControl.Size = new System.Drawing.Size(475, 393);
            publishingGroupControl.TabIndex = 3;
            publishingGroupControl.Text = "Veröffentlichen";
            // 
            // publishingContent
            // 
            publishingContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            publishingContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            publishingContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            publishingContent.Appearance.Options.UseBackColor = true;
            publishingContent.Appearance.Options.UseFont = true;
            publishingContent.Appearance.Options.UseForeColor = true;
            publishingContent.AutoScrollPositionX = 0;
            publishingContent.AutoScrollPositionY = 0;
            publishingContent.AutoSize = true;
            publishingContent.Dock = System.Windows.Forms.DockStyle.Fill;
            publishingContent.Location = new System.Drawing.Point(40, 40);
            publishingContent.Name = "publishingContent";
            publishingContent.Size = new System.Drawing.Size(394, 312);
            publishingContent.TabIndex = 3;
            // 
            // pagesTabPage
            // 
            pagesTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            pagesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            pagesTabPage.Controls.Add(myGroupControlForArrowDialogs1);
            pagesTabPage.Margin = new System.Windows.Forms.Padding(0);
            pagesTabPage.Name = "pagesTabPage";
            pagesTabPage.Size = new System.Drawing.Size(475, 393);
            pagesTabPage.Text = "Seiten";
            // 
            // myGroupControlForArrowDialogs1
            // 
            myGroupControlForArrowDialogs1.Controls.Add(pagesContent);
            myGroupControlForArrowDialogs1.Dock = System.Windows.Forms.DockStyle.Fill;
            myGroupControlForArrowDialogs1.Location = new System.Drawing.Point(0, 0);
            myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
            myGroupControlForArrowDialogs1.Size = new System.Drawing.Size(475, 393);
            myGroupControlForArrowDialogs1.TabIndex = 4;
            myGroupControlForArrowDialogs1.Text = "Seiten";
            // 
            // pagesContent
            // 
            pagesContent.Appearance.BackColor = System.Drawing.Color.Transparent;
            pagesContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            pagesContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            pagesContent.Appearance.Options.UseBackColor = true;
            pagesContent.Appearance.Options.UseFont = true;
            pagesContent.Appearance.Options.UseForeColor = true;
            pagesContent.AutoScrollPositionX = 0;
            pagesContent.AutoScrollPositionY = 0;
            pagesContent.AutoSize = true;
            pagesContent.Dock = System.Windows.Forms.DockStyle.Fill;
            pagesContent.Location = new System.Drawing.Point(40, 40);
            pagesContent.Name = "pagesContent";
            pagesContent.Size = new System.Drawing.Size(394, 312);
            pagesContent.TabIndex = 3;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 419);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(654, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(624, 26);
            tablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(654, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // InternalListsAndQueuesForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CmdOK;
            ClientSize = new System.Drawing.Size(654, 463);
            Controls.Add(tabControl);
            Controls.Add(webSettingsTabPageSelectorControl);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(595, 491);
            Name = "InternalListsAndQueuesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Interne Listen";
            FormClosing += AdvancedWebSettingsForm_FormClosing;
            Load += AdvancedWebSettingsForm_Load;
            Shown += InternalListsAndQueuesForm_Shown;
            ((System.ComponentModel.ISupportInitialize)webSettingsTabPageSelectorControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            renderingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)renderingGroupControl).EndInit();
            renderingGroupControl.ResumeLayout(false);
            renderingGroupControl.PerformLayout();
            publishingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)publishingGroupControl).EndInit();
            publishingGroupControl.ResumeLayout(false);
            publishingGroupControl.PerformLayout();
            pagesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myGroupControlForArrowDialogs1).EndInit();
            myGroupControlForArrowDialogs1.ResumeLayout(false);
            myGroupControlForArrowDialogs1.PerformLayout();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
