using System.Windows.Forms;
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.Shop.SearchResults
{
    partial class ShopSearchResultsWidgetEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopSearchResultsWidgetEditForm));
            itemTemplateControl = new ArticleDataInputs.ItemTemplateSelect.ItemTemplateSelectUserControl();
            myLabelControl3 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            advancedArticleSettingsControl = new Core.AdvancedArticleSettingsUserControl();
            headlineControl = new ArticleDataInputs.Headline.SingleHeadlineUserControlNew();
            formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel2 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonOptions = new ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
            buttonCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonOK = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            symlinkInfoControl1 = new Symlink.SymlinkInfoControl();
            mainTablePanel = new ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mainTablePanel).BeginInit();
            mainTablePanel.SuspendLayout();
            SuspendLayout();
            // 
            // itemTemplateControl
            // 
            itemTemplateControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            itemTemplateControl.Appearance.Font = new Font("Segoe UI", 10F);
            itemTemplateControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            itemTemplateControl.Appearance.Options.UseBackColor = true;
            itemTemplateControl.Appearance.Options.UseFont = true;
            itemTemplateControl.Appearance.Options.UseForeColor = true;
            itemTemplateControl.AutoScrollPositionX = 0;
            itemTemplateControl.AutoScrollPositionY = 0;
            itemTemplateControl.AutoSize = true;
            itemTemplateControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainTablePanel.SetColumn(itemTemplateControl, 0);
            itemTemplateControl.ControlValue = null;
            itemTemplateControl.Dock = DockStyle.Fill;
            itemTemplateControl.IsModified = false;
            itemTemplateControl.Location = new Point(16, 73);
            itemTemplateControl.Margin = new Padding(0);
            itemTemplateControl.Name = "itemTemplateControl";
            mainTablePanel.SetRow(itemTemplateControl, 2);
            itemTemplateControl.Size = new Size(458, 30);
            itemTemplateControl.TabIndex = 2;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            mainTablePanel.SetColumn(myLabelControl3, 0);
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new Point(16, 53);
            myLabelControl3.Margin = new Padding(0, 0, 8, 3);
            myLabelControl3.Name = "myLabelControl3";
            mainTablePanel.SetRow(myLabelControl3, 1);
            myLabelControl3.Size = new Size(69, 17);
            myLabelControl3.TabIndex = 1;
            myLabelControl3.Text = "Darstellung:";
            // 
            // advancedArticleSettingsControl
            // 
            advancedArticleSettingsControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            advancedArticleSettingsControl.Appearance.Font = new Font("Segoe UI", 10F);
            advancedArticleSettingsControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            advancedArticleSettingsControl.Appearance.Options.UseBackColor = true;
            advancedArticleSettingsControl.Appearance.Options.UseFont = true;
            advancedArticleSettingsControl.Appearance.Options.UseForeColor = true;
            advancedArticleSettingsControl.AutoScrollPositionX = 0;
            advancedArticleSettingsControl.AutoScrollPositionY = 0;
            mainTablePanel.SetColumn(advancedArticleSettingsControl, 0);
            advancedArticleSettingsControl.Dock = DockStyle.Fill;
            advancedArticleSettingsControl.Location = new Point(16, 110);
            advancedArticleSettingsControl.Margin = new Padding(0, 7, 0, 0);
            advancedArticleSettingsControl.Name = "advancedArticleSettingsControl";
            mainTablePanel.SetRow(advancedArticleSettingsControl, 3);
            advancedArticleSettingsControl.Size = new Size(458, 22);
            advancedArticleSettingsControl.TabIndex = 3;
            // 
            // headlineControl
            // 
            headlineControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            headlineControl.Appearance.BackColor2 = Color.FromArgb(206, 206, 206);
            headlineControl.Appearance.Font = new Font("Segoe UI", 10F);
            headlineControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            headlineControl.Appearance.Options.UseBackColor = true;
            headlineControl.Appearance.Options.UseFont = true;
            headlineControl.Appearance.Options.UseForeColor = true;
            headlineControl.AutoScrollPositionX = 0;
            headlineControl.AutoScrollPositionY = 0;
            mainTablePanel.SetColumn(headlineControl, 0);
            headlineControl.Dock = DockStyle.Top;
            headlineControl.Location = new Point(16, 16);
            headlineControl.Margin = new Padding(0, 0, 0, 7);
            headlineControl.Name = "headlineControl";
            headlineControl.NullValuePrompt = "Überschrift";
            mainTablePanel.SetRow(headlineControl, 0);
            headlineControl.Size = new Size(458, 30);
            headlineControl.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 10F);
            formBottomPanel1.Location = new Point(0, 187);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(490, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonOptions);
            tablePanel2.Controls.Add(buttonCancel);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Dock = DockStyle.Fill;
            tablePanel2.Location = new Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new Size(460, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            buttonOptions.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonOptions, 0);
            buttonOptions.Dock = DockStyle.Fill;
            buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            buttonOptions.InternalCaptionOffset = new Point(0, 0);
            buttonOptions.InternalImageOffset = new Point(0, 0);
            buttonOptions.Location = new Point(0, 0);
            buttonOptions.Margin = new Padding(0, 0, 5, 0);
            buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(buttonOptions, 0);
            buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonOptions.Size = new Size(26, 26);
            buttonOptions.TabIndex = 2;
            buttonOptions.TabStop = false;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonCancel, 3);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(367, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel2.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonOK, 2);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(269, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel2.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(490, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // symlinkInfoControl1
            // 
            symlinkInfoControl1.BackColor = Color.White;
            symlinkInfoControl1.DidAdjustHeight = false;
            symlinkInfoControl1.Dock = DockStyle.Top;
            symlinkInfoControl1.Location = new Point(0, 1);
            symlinkInfoControl1.Name = "symlinkInfoControl1";
            symlinkInfoControl1.Size = new Size(490, 33);
            symlinkInfoControl1.TabIndex = 2;
            symlinkInfoControl1.TabStop = false;
            // 
            // mainTablePanel
            // 
            mainTablePanel.AutoSize = false;
            mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            mainTablePanel.Controls.Add(itemTemplateControl);
            mainTablePanel.Controls.Add(advancedArticleSettingsControl);
            mainTablePanel.Controls.Add(myLabelControl3);
            mainTablePanel.Controls.Add(headlineControl);
            mainTablePanel.Dock = DockStyle.Fill;
            mainTablePanel.Location = new Point(0, 34);
            mainTablePanel.Name = "mainTablePanel";
            mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            mainTablePanel.Size = new Size(490, 153);
            mainTablePanel.TabIndex = 0;
            // 
            // ShopSearchResultsWidgetEditForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(490, 231);
            Controls.Add(mainTablePanel);
            Controls.Add(symlinkInfoControl1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShopSearchResultsWidgetEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Suchergebnisse";
            Load += ShopSearchResultsWidgetEditForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)mainTablePanel).EndInit();
            mainTablePanel.ResumeLayout(false);
            mainTablePanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton buttonOptions;
        ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private ArticleDataInputs.ItemTemplateSelect.ItemTemplateSelectUserControl itemTemplateControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private ArticleDataInputs.Headline.SingleHeadlineUserControlNew headlineControl;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private Core.AdvancedArticleSettingsUserControl advancedArticleSettingsControl;
        private Symlink.SymlinkInfoControl symlinkInfoControl1;
        ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel mainTablePanel;
    }
}
