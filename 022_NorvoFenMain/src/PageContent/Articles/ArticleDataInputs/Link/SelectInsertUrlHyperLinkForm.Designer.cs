using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link
{
    /// <summary>
    /// Form to insert a link.
    /// </summary>
    public partial class SelectInsertUrlHyperLinkForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectInsertUrlHyperLinkForm));
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel2 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck.MyFormFooterCheckButton();
            buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonNoLink = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            tabContainerPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            tabControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyLazyHelperXtraTabControl();
            internTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyLazyHelperXtraTabPage();
            MyPureBorderlessPanelControl1 = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel7 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            panelOptionsInternal = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel8 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            articleComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            internButtonMoreOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            queryStringTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            internNewWindowCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            internNoFollowCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            pageTreeBorderPanel = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            pageTreeControl = new PageSelectTreeControl();
            externTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyLazyHelperXtraTabPage();
            MyPureBorderlessPanelControl4 = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel3 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            externUrlTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            panelOptionsExternal = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel4 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            externNoFollowCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            externNewWindowCheckEdit = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            externButtonMoreOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
            fileTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyLazyHelperXtraTabPage();
            MyPureBorderlessPanelControl2 = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            fileTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            buttonImportFile = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal.MyDropDownButton();
            filePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            this.buttonImportFile2 = new DevExpress.XtraBars.BarButtonItem();
            buttonSelectExistingFile = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelOptionsFile = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            fileNoFollowCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            fileNewWindowCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            imageTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyLazyHelperXtraTabPage();
            MyPureBorderlessPanelControl3 = new ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            buttonImportImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            imageTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            panelOptionsImage = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPureBorderlessPanelControl();
            myNormalTablePanel6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            imageNoFollowCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            imageNewWindowCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            imagePreviewPanel = new ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel();
            imagePreviewControl = new LightweightImagePreviewControl();
            textTabsSmallControl1 = new ExtendedControls.Core.Specialized.InDialogTabHeaderControl.MyInDialogTabHeaderControl();
            formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tablePanel2)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel2).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabContainerPanel)).BeginInit();
            tabContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabControl)).BeginInit();
            tabControl.SuspendLayout();
            internTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl1)).BeginInit();
            MyPureBorderlessPanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel7)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel7).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsInternal)).BeginInit();
            panelOptionsInternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel8)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel8).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(articleComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(internButtonMoreOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(queryStringTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(queryStringTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(internNewWindowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(internNoFollowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pageTreeBorderPanel)).BeginInit();
            pageTreeBorderPanel.SuspendLayout();
            externTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl4)).BeginInit();
            MyPureBorderlessPanelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel3)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel3).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(externUrlTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(externUrlTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsExternal)).BeginInit();
            panelOptionsExternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel4)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel4).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(externNoFollowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(externNewWindowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(externButtonMoreOptions.Properties)).BeginInit();
            fileTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl2)).BeginInit();
            MyPureBorderlessPanelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fileTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fileTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(filePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsFile)).BeginInit();
            panelOptionsFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel2).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fileNoFollowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fileNewWindowCheckEdit.Properties)).BeginInit();
            imageTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl3)).BeginInit();
            MyPureBorderlessPanelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel5)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel5).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imageTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsImage)).BeginInit();
            panelOptionsImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel6)).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel6).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imageNoFollowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageNewWindowCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imagePreviewPanel)).BeginInit();
            imagePreviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imagePreviewControl)).BeginInit();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 524);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(464, 44);
            formBottomPanel1.TabIndex = 2;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            tablePanel2.Controls.Add(this.buttonOptions);
            tablePanel2.Controls.Add(buttonCancel);
            tablePanel2.Controls.Add(buttonNoLink);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new System.Drawing.Size(434, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            this.buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(this.buttonOptions, 0);
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOptions.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonOptions.ImageOptions.SvgImage")));
            this.buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOptions.Location = new System.Drawing.Point(0, 0);
            this.buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(this.buttonOptions, 0);
            this.buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOptions.Size = new System.Drawing.Size(26, 26);
            this.buttonOptions.TabIndex = 3;
            this.buttonOptions.TabStop = false;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonCancel, 4);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(341, 0);
            buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel2.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABBRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonNoLink
            // 
            buttonNoLink.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonNoLink.Appearance.Options.UseFont = true;
            buttonNoLink.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonNoLink.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonNoLink, 2);
            buttonNoLink.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonNoLink.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonNoLink.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNoLink.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNoLink.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonNoLink.Location = new System.Drawing.Point(145, 0);
            buttonNoLink.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonNoLink.Name = "buttonNoLink";
            tablePanel2.SetRow(buttonNoLink, 0);
            buttonNoLink.Size = new System.Drawing.Size(93, 26);
            buttonNoLink.TabIndex = 2;
            buttonNoLink.Text = "KEIN LINK";
            buttonNoLink.WantDrawFocusRectangle = true;
            buttonNoLink.Click += new System.EventHandler(buttonNoLink_Click);
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(buttonOK, 3);
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(243, 0);
            buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel2.SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // tabContainerPanel
            // 
            tabContainerPanel.BackColor = System.Drawing.Color.Transparent;
            tabContainerPanel.Controls.Add(tabControl);
            tabContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tabContainerPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            tabContainerPanel.Location = new System.Drawing.Point(0, 43);
            tabContainerPanel.Name = "tabContainerPanel";
            tabContainerPanel.Size = new System.Drawing.Size(464, 481);
            tabContainerPanel.TabIndex = 1;
            // 
            // tabControl
            // 
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = internTabPage;
            tabControl.Size = new System.Drawing.Size(464, 481);
            tabControl.TabIndex = 1;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { externTabPage, internTabPage, fileTabPage, imageTabPage });
            tabControl.TabStop = false;
            tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tabControl_SelectedPageChanged);
            // 
            // internTabPage
            // 
            internTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            internTabPage.Appearance.PageClient.Options.UseBackColor = true;
            internTabPage.Controls.Add(MyPureBorderlessPanelControl1);
            internTabPage.Margin = new System.Windows.Forms.Padding(0);
            internTabPage.Name = "internTabPage";
            internTabPage.Size = new System.Drawing.Size(464, 481);
            internTabPage.Text = "Page";
            // 
            // MyPureBorderlessPanelControl1
            // 
            MyPureBorderlessPanelControl1.BackColor = System.Drawing.Color.Transparent;
            MyPureBorderlessPanelControl1.Controls.Add(myNormalTablePanel7);
            MyPureBorderlessPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            MyPureBorderlessPanelControl1.Font = new System.Drawing.Font("Segoe UI", 10F);
            MyPureBorderlessPanelControl1.Location = new System.Drawing.Point(0, 0);
            MyPureBorderlessPanelControl1.Name = "MyPureBorderlessPanelControl1";
            MyPureBorderlessPanelControl1.Padding = new System.Windows.Forms.Padding(22, 24, 22, 22);
            MyPureBorderlessPanelControl1.Size = new System.Drawing.Size(464, 481);
            MyPureBorderlessPanelControl1.TabIndex = 56;
            // 
            // myNormalTablePanel7
            // 
            myNormalTablePanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel7.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel7.Controls.Add(panelOptionsInternal);
            myNormalTablePanel7.Controls.Add(pageTreeBorderPanel);
            myNormalTablePanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel7.Location = new System.Drawing.Point(22, 24);
            myNormalTablePanel7.Name = "myNormalTablePanel7";
            myNormalTablePanel7.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel7.Size = new System.Drawing.Size(420, 435);
            myNormalTablePanel7.TabIndex = 0;
            // 
            // panelOptionsInternal
            // 
            panelOptionsInternal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelOptionsInternal.BackColor = System.Drawing.Color.Transparent;
            myNormalTablePanel7.SetColumn(panelOptionsInternal, 0);
            panelOptionsInternal.Controls.Add(myNormalTablePanel8);
            panelOptionsInternal.Dock = System.Windows.Forms.DockStyle.Fill;
            panelOptionsInternal.Font = new System.Drawing.Font("Segoe UI", 10F);
            panelOptionsInternal.Location = new System.Drawing.Point(0, 315);
            panelOptionsInternal.MinimumSize = new System.Drawing.Size(0, 120);
            panelOptionsInternal.Name = "panelOptionsInternal";
            myNormalTablePanel7.SetRow(panelOptionsInternal, 1);
            panelOptionsInternal.Size = new System.Drawing.Size(420, 120);
            panelOptionsInternal.TabIndex = 7;
            // 
            // myNormalTablePanel8
            // 
            myNormalTablePanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel8.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel8.Controls.Add(articleComboBox);
            myNormalTablePanel8.Controls.Add(internButtonMoreOptions);
            myNormalTablePanel8.Controls.Add(queryStringTextEdit);
            myNormalTablePanel8.Controls.Add(internNewWindowCheckEdit);
            myNormalTablePanel8.Controls.Add(internNoFollowCheckEdit);
            myNormalTablePanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel8.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel8.MinimumSize = new System.Drawing.Size(0, 30);
            myNormalTablePanel8.Name = "myNormalTablePanel8";
            myNormalTablePanel8.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel8.Size = new System.Drawing.Size(420, 120);
            myNormalTablePanel8.TabIndex = 14;
            // 
            // articleComboBox
            // 
            myNormalTablePanel8.SetColumn(articleComboBox, 0);
            myNormalTablePanel8.SetColumnSpan(articleComboBox, 3);
            articleComboBox.DisplayMember = null;
            articleComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            articleComboBox.Location = new System.Drawing.Point(0, 0);
            articleComboBox.MaxWidth = 0;
            articleComboBox.MinWidth = 0;
            articleComboBox.Name = "articleComboBox";
            articleComboBox.Properties.AllowFocused = false;
            articleComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            articleComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            articleComboBox.Properties.Appearance.Options.UseFont = true;
            articleComboBox.Properties.Appearance.Options.UseForeColor = true;
            articleComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            articleComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            articleComboBox.Properties.AutoHeight = false;
            articleComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            articleComboBox.Properties.DropDownRows = 20;
            articleComboBox.Properties.NullValuePrompt = null;
            articleComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            articleComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            myNormalTablePanel8.SetRow(articleComboBox, 0);
            articleComboBox.Size = new System.Drawing.Size(420, 30);
            articleComboBox.TabIndex = 0;
            articleComboBox.SelectedIndexChanged += new System.EventHandler(articleComboBox_SelectedIndexChanged);
            articleComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(articleComboBox_QueryPopUp);
            // 
            // internButtonMoreOptions
            // 
            internButtonMoreOptions.AllowAutoWidth = true;
            internButtonMoreOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            internButtonMoreOptions.CausesValidation = false;
            myNormalTablePanel8.SetColumn(internButtonMoreOptions, 2);
            internButtonMoreOptions.EditValue = "Mehr";
            internButtonMoreOptions.HoverColor = System.Drawing.Color.Empty;
            internButtonMoreOptions.Location = new System.Drawing.Point(400, 38);
            internButtonMoreOptions.Margin = new System.Windows.Forms.Padding(0);
            internButtonMoreOptions.Name = "internButtonMoreOptions";
            internButtonMoreOptions.Properties.AllowFocused = false;
            internButtonMoreOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            internButtonMoreOptions.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            internButtonMoreOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            internButtonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
            internButtonMoreOptions.Properties.Appearance.Options.UseFont = true;
            internButtonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
            internButtonMoreOptions.Properties.Appearance.Options.UseTextOptions = true;
            internButtonMoreOptions.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            internButtonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            internButtonMoreOptions.Properties.ReadOnly = true;
            myNormalTablePanel8.SetRow(internButtonMoreOptions, 1);
            internButtonMoreOptions.Size = new System.Drawing.Size(0, 22);
            internButtonMoreOptions.TabIndex = 4;
            internButtonMoreOptions.ToolTip = "Strg+M";
            internButtonMoreOptions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(internButtonMoreOptions_OpenLink);
            // 
            // queryStringTextEdit
            // 
            myNormalTablePanel8.SetColumn(queryStringTextEdit, 0);
            myNormalTablePanel8.SetColumnSpan(queryStringTextEdit, 3);
            queryStringTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            queryStringTextEdit.Location = new System.Drawing.Point(0, 85);
            queryStringTextEdit.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            queryStringTextEdit.Name = "queryStringTextEdit";
            queryStringTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            queryStringTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            queryStringTextEdit.Properties.Appearance.Options.UseFont = true;
            queryStringTextEdit.Properties.Appearance.Options.UseForeColor = true;
            queryStringTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            queryStringTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            queryStringTextEdit.Properties.AutoHeight = false;
            queryStringTextEdit.Properties.NullValuePrompt = "Zusätzliche Abfragezeichenfolge";
            queryStringTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel8.SetRow(queryStringTextEdit, 3);
            queryStringTextEdit.Size = new System.Drawing.Size(420, 30);
            queryStringTextEdit.TabIndex = 3;
            // 
            // internNewWindowCheckEdit
            // 
            myNormalTablePanel8.SetColumn(internNewWindowCheckEdit, 0);
            internNewWindowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            internNewWindowCheckEdit.Location = new System.Drawing.Point(0, 37);
            internNewWindowCheckEdit.Name = "internNewWindowCheckEdit";
            internNewWindowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            internNewWindowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            internNewWindowCheckEdit.Properties.Appearance.Options.UseFont = true;
            internNewWindowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            internNewWindowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            internNewWindowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            internNewWindowCheckEdit.Properties.AutoWidth = true;
            internNewWindowCheckEdit.Properties.Caption = "Neues Fenster";
            myNormalTablePanel8.SetRow(internNewWindowCheckEdit, 1);
            internNewWindowCheckEdit.Size = new System.Drawing.Size(151, 17);
            internNewWindowCheckEdit.TabIndex = 1;
            // 
            // internNoFollowCheckEdit
            // 
            myNormalTablePanel8.SetColumn(internNoFollowCheckEdit, 0);
            internNoFollowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            internNoFollowCheckEdit.Location = new System.Drawing.Point(0, 61);
            internNoFollowCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            internNoFollowCheckEdit.Name = "internNoFollowCheckEdit";
            internNoFollowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            internNoFollowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            internNoFollowCheckEdit.Properties.Appearance.Options.UseFont = true;
            internNoFollowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            internNoFollowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            internNoFollowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            internNoFollowCheckEdit.Properties.AutoWidth = true;
            internNoFollowCheckEdit.Properties.Caption = "\"nofollow\" für Google";
            myNormalTablePanel8.SetRow(internNoFollowCheckEdit, 2);
            internNoFollowCheckEdit.Size = new System.Drawing.Size(151, 17);
            internNoFollowCheckEdit.TabIndex = 2;
            // 
            // pageTreeBorderPanel
            // 
            pageTreeBorderPanel.BackColor = System.Drawing.Color.Transparent;
            myNormalTablePanel7.SetColumn(pageTreeBorderPanel, 0);
            pageTreeBorderPanel.Controls.Add(pageTreeControl);
            pageTreeBorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            pageTreeBorderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            pageTreeBorderPanel.Location = new System.Drawing.Point(0, 0);
            pageTreeBorderPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            pageTreeBorderPanel.Name = "pageTreeBorderPanel";
            pageTreeBorderPanel.Padding = new System.Windows.Forms.Padding(1);
            myNormalTablePanel7.SetRow(pageTreeBorderPanel, 0);
            pageTreeBorderPanel.Size = new System.Drawing.Size(420, 301);
            pageTreeBorderPanel.TabIndex = 0;
            // 
            // pageTreeControl
            // 
            pageTreeControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            pageTreeControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            pageTreeControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            pageTreeControl.Appearance.Options.UseBackColor = true;
            pageTreeControl.Appearance.Options.UseFont = true;
            pageTreeControl.Appearance.Options.UseForeColor = true;
            pageTreeControl.AutoScrollPositionX = 0;
            pageTreeControl.AutoScrollPositionY = 0;
            pageTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            pageTreeControl.ExternalDoubleClickHandler = null;
            pageTreeControl.Location = new System.Drawing.Point(1, 1);
            pageTreeControl.Name = "pageTreeControl";
            pageTreeControl.Size = new System.Drawing.Size(418, 299);
            pageTreeControl.TabIndex = 1;
            pageTreeControl.AfterSelect += new System.EventHandler(pageTreeControl_AfterSelect);
            // 
            // externTabPage
            // 
            externTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            externTabPage.Appearance.PageClient.Options.UseBackColor = true;
            externTabPage.Controls.Add(MyPureBorderlessPanelControl4);
            externTabPage.Margin = new System.Windows.Forms.Padding(0);
            externTabPage.Name = "externTabPage";
            externTabPage.Size = new System.Drawing.Size(464, 481);
            externTabPage.Text = "URL";
            // 
            // MyPureBorderlessPanelControl4
            // 
            MyPureBorderlessPanelControl4.BackColor = System.Drawing.Color.Transparent;
            MyPureBorderlessPanelControl4.Controls.Add(myNormalTablePanel3);
            MyPureBorderlessPanelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            MyPureBorderlessPanelControl4.Font = new System.Drawing.Font("Segoe UI", 10F);
            MyPureBorderlessPanelControl4.Location = new System.Drawing.Point(0, 0);
            MyPureBorderlessPanelControl4.Name = "MyPureBorderlessPanelControl4";
            MyPureBorderlessPanelControl4.Padding = new System.Windows.Forms.Padding(22, 24, 22, 22);
            MyPureBorderlessPanelControl4.Size = new System.Drawing.Size(464, 481);
            MyPureBorderlessPanelControl4.TabIndex = 0;
            // 
            // myNormalTablePanel3
            // 
            myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel3.Controls.Add(externUrlTextBox);
            myNormalTablePanel3.Controls.Add(panelOptionsExternal);
            myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel3.Location = new System.Drawing.Point(22, 24);
            myNormalTablePanel3.Name = "myNormalTablePanel3";
            myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel3.Size = new System.Drawing.Size(420, 435);
            myNormalTablePanel3.TabIndex = 0;
            // 
            // externUrlTextBox
            // 
            myNormalTablePanel3.SetColumn(externUrlTextBox, 0);
            externUrlTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            externUrlTextBox.Location = new System.Drawing.Point(0, 0);
            externUrlTextBox.Name = "externUrlTextBox";
            externUrlTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            externUrlTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            externUrlTextBox.Properties.Appearance.Options.UseFont = true;
            externUrlTextBox.Properties.Appearance.Options.UseForeColor = true;
            externUrlTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            externUrlTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            externUrlTextBox.Properties.AutoHeight = false;
            externUrlTextBox.Properties.NullValuePrompt = "https:// …";
            externUrlTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel3.SetRow(externUrlTextBox, 0);
            externUrlTextBox.Size = new System.Drawing.Size(420, 30);
            externUrlTextBox.TabIndex = 0;
            externUrlTextBox.EditValueChanged += new System.EventHandler(externUrlTextBox_TextChanged);
            // 
            // panelOptionsExternal
            // 
            panelOptionsExternal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelOptionsExternal.BackColor = System.Drawing.Color.Transparent;
            myNormalTablePanel3.SetColumn(panelOptionsExternal, 0);
            panelOptionsExternal.Controls.Add(myNormalTablePanel4);
            panelOptionsExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            panelOptionsExternal.Font = new System.Drawing.Font("Segoe UI", 10F);
            panelOptionsExternal.Location = new System.Drawing.Point(0, 375);
            panelOptionsExternal.MinimumSize = new System.Drawing.Size(0, 60);
            panelOptionsExternal.Name = "panelOptionsExternal";
            myNormalTablePanel3.SetRow(panelOptionsExternal, 2);
            panelOptionsExternal.Size = new System.Drawing.Size(420, 60);
            panelOptionsExternal.TabIndex = 1;
            // 
            // myNormalTablePanel4
            // 
            myNormalTablePanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel4.Controls.Add(externNoFollowCheckEdit);
            myNormalTablePanel4.Controls.Add(externNewWindowCheckEdit);
            myNormalTablePanel4.Controls.Add(externButtonMoreOptions);
            myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel4.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel4.Name = "myNormalTablePanel4";
            myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel4.Size = new System.Drawing.Size(420, 60);
            myNormalTablePanel4.TabIndex = 0;
            // 
            // externNoFollowCheckEdit
            // 
            myNormalTablePanel4.SetColumn(externNoFollowCheckEdit, 0);
            myNormalTablePanel4.SetColumnSpan(externNoFollowCheckEdit, 2);
            externNoFollowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            externNoFollowCheckEdit.Location = new System.Drawing.Point(0, 38);
            externNoFollowCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            externNoFollowCheckEdit.Name = "externNoFollowCheckEdit";
            externNoFollowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            externNoFollowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            externNoFollowCheckEdit.Properties.Appearance.Options.UseFont = true;
            externNoFollowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            externNoFollowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            externNoFollowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            externNoFollowCheckEdit.Properties.AutoWidth = true;
            externNoFollowCheckEdit.Properties.Caption = "\"nofollow\" für Google";
            myNormalTablePanel4.SetRow(externNoFollowCheckEdit, 1);
            externNoFollowCheckEdit.Size = new System.Drawing.Size(380, 17);
            externNoFollowCheckEdit.TabIndex = 1;
            // 
            // externNewWindowCheckEdit
            // 
            myNormalTablePanel4.SetColumn(externNewWindowCheckEdit, 0);
            myNormalTablePanel4.SetColumnSpan(externNewWindowCheckEdit, 2);
            externNewWindowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            externNewWindowCheckEdit.Location = new System.Drawing.Point(0, 14);
            externNewWindowCheckEdit.Margin = new System.Windows.Forms.Padding(0, 14, 0, 7);
            externNewWindowCheckEdit.Name = "externNewWindowCheckEdit";
            externNewWindowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            externNewWindowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            externNewWindowCheckEdit.Properties.Appearance.Options.UseFont = true;
            externNewWindowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            externNewWindowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            externNewWindowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            externNewWindowCheckEdit.Properties.AutoWidth = true;
            externNewWindowCheckEdit.Properties.Caption = "Neues Fenster";
            myNormalTablePanel4.SetRow(externNewWindowCheckEdit, 0);
            externNewWindowCheckEdit.Size = new System.Drawing.Size(380, 17);
            externNewWindowCheckEdit.TabIndex = 0;
            // 
            // externButtonMoreOptions
            // 
            externButtonMoreOptions.AllowAutoWidth = true;
            externButtonMoreOptions.CausesValidation = false;
            myNormalTablePanel4.SetColumn(externButtonMoreOptions, 2);
            externButtonMoreOptions.Dock = System.Windows.Forms.DockStyle.Right;
            externButtonMoreOptions.EditValue = "Mehr";
            externButtonMoreOptions.HoverColor = System.Drawing.Color.Empty;
            externButtonMoreOptions.Location = new System.Drawing.Point(380, 14);
            externButtonMoreOptions.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            externButtonMoreOptions.Name = "externButtonMoreOptions";
            externButtonMoreOptions.Properties.AllowFocused = false;
            externButtonMoreOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            externButtonMoreOptions.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            externButtonMoreOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            externButtonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
            externButtonMoreOptions.Properties.Appearance.Options.UseFont = true;
            externButtonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
            externButtonMoreOptions.Properties.Appearance.Options.UseTextOptions = true;
            externButtonMoreOptions.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            externButtonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            externButtonMoreOptions.Properties.ReadOnly = true;
            myNormalTablePanel4.SetRow(externButtonMoreOptions, 0);
            externButtonMoreOptions.Size = new System.Drawing.Size(40, 22);
            externButtonMoreOptions.TabIndex = 3;
            externButtonMoreOptions.ToolTip = "Strg+M";
            externButtonMoreOptions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(externButtonMoreOptions_OpenLink);
            // 
            // fileTabPage
            // 
            fileTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            fileTabPage.Appearance.PageClient.Options.UseBackColor = true;
            fileTabPage.Controls.Add(MyPureBorderlessPanelControl2);
            fileTabPage.Margin = new System.Windows.Forms.Padding(0);
            fileTabPage.Name = "fileTabPage";
            fileTabPage.Size = new System.Drawing.Size(464, 481);
            fileTabPage.Text = "File";
            // 
            // MyPureBorderlessPanelControl2
            // 
            MyPureBorderlessPanelControl2.BackColor = System.Drawing.Color.Transparent;
            MyPureBorderlessPanelControl2.Controls.Add(myNormalTablePanel1);
            MyPureBorderlessPanelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            MyPureBorderlessPanelControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            MyPureBorderlessPanelControl2.Location = new System.Drawing.Point(0, 0);
            MyPureBorderlessPanelControl2.Name = "MyPureBorderlessPanelControl2";
            MyPureBorderlessPanelControl2.Padding = new System.Windows.Forms.Padding(22, 24, 22, 22);
            MyPureBorderlessPanelControl2.Size = new System.Drawing.Size(464, 481);
            MyPureBorderlessPanelControl2.TabIndex = 56;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 145F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(fileTextBox);
            myNormalTablePanel1.Controls.Add(buttonImportFile);
            myNormalTablePanel1.Controls.Add(panelOptionsFile);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(22, 24);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(420, 435);
            myNormalTablePanel1.TabIndex = 14;
            // 
            // fileTextBox
            // 
            myNormalTablePanel1.SetColumn(fileTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(fileTextBox, 2);
            fileTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            fileTextBox.Location = new System.Drawing.Point(0, 0);
            fileTextBox.Name = "fileTextBox";
            fileTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            fileTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            fileTextBox.Properties.Appearance.Options.UseFont = true;
            fileTextBox.Properties.Appearance.Options.UseForeColor = true;
            fileTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            fileTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            fileTextBox.Properties.AutoHeight = false;
            fileTextBox.Properties.NullValuePrompt = null;
            fileTextBox.Properties.ReadOnly = true;
            fileTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(fileTextBox, 0);
            fileTextBox.Size = new System.Drawing.Size(420, 30);
            fileTextBox.TabIndex = 1;
            fileTextBox.TabStop = false;
            // 
            // buttonImportFile
            // 
            buttonImportFile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonImportFile.Appearance.Options.UseFont = true;
            myNormalTablePanel1.SetColumn(buttonImportFile, 0);
            buttonImportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonImportFile.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            buttonImportFile.DropDownControl = filePopupMenu;
            buttonImportFile.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonImportFile.Location = new System.Drawing.Point(0, 37);
            buttonImportFile.Margin = new System.Windows.Forms.Padding(0);
            buttonImportFile.MinimumSize = new System.Drawing.Size(0, 26);
            buttonImportFile.Name = "buttonImportFile";
            myNormalTablePanel1.SetRow(buttonImportFile, 1);
            buttonImportFile.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonImportFile.Size = new System.Drawing.Size(145, 26);
            buttonImportFile.TabIndex = 13;
            buttonImportFile.Text = "DATEI AUSWÄHLEN";
            // 
            // filePopupMenu
            // 
            filePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportFile2), new DevExpress.XtraBars.LinkPersistInfo(buttonSelectExistingFile) });
            filePopupMenu.Manager = barManager1;
            filePopupMenu.Name = "filePopupMenu";
            // 
            // buttonImportFile2
            // 
            this.buttonImportFile2.Caption = "Neue Datei importieren";
            this.buttonImportFile2.Id = 2;
            this.buttonImportFile2.Name = "buttonImportFile2";
            this.buttonImportFile2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportFile2_ItemClick);
            // 
            // buttonSelectExistingFile
            // 
            buttonSelectExistingFile.Caption = "Bereits importierte Datei auswählen";
            buttonSelectExistingFile.Id = 3;
            buttonSelectExistingFile.Name = "buttonSelectExistingFile";
            buttonSelectExistingFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(selectFileHyperLinkEdit_OpenLink);
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.buttonImportFile2, buttonSelectExistingFile });
            barManager1.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(464, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 568);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(464, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 568);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(464, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 568);
            // 
            // panelOptionsFile
            // 
            panelOptionsFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelOptionsFile.BackColor = System.Drawing.Color.Transparent;
            myNormalTablePanel1.SetColumn(panelOptionsFile, 0);
            myNormalTablePanel1.SetColumnSpan(panelOptionsFile, 2);
            panelOptionsFile.Controls.Add(myNormalTablePanel2);
            panelOptionsFile.Dock = System.Windows.Forms.DockStyle.Fill;
            panelOptionsFile.Font = new System.Drawing.Font("Segoe UI", 10F);
            panelOptionsFile.Location = new System.Drawing.Point(0, 375);
            panelOptionsFile.MinimumSize = new System.Drawing.Size(0, 60);
            panelOptionsFile.Name = "panelOptionsFile";
            myNormalTablePanel1.SetRow(panelOptionsFile, 3);
            panelOptionsFile.Size = new System.Drawing.Size(420, 60);
            panelOptionsFile.TabIndex = 11;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel2.Controls.Add(fileNoFollowCheckEdit);
            myNormalTablePanel2.Controls.Add(fileNewWindowCheckEdit);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(420, 60);
            myNormalTablePanel2.TabIndex = 15;
            // 
            // fileNoFollowCheckEdit
            // 
            myNormalTablePanel2.SetColumn(fileNoFollowCheckEdit, 0);
            myNormalTablePanel2.SetColumnSpan(fileNoFollowCheckEdit, 2);
            fileNoFollowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            fileNoFollowCheckEdit.Location = new System.Drawing.Point(0, 38);
            fileNoFollowCheckEdit.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            fileNoFollowCheckEdit.Name = "fileNoFollowCheckEdit";
            fileNoFollowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            fileNoFollowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            fileNoFollowCheckEdit.Properties.Appearance.Options.UseFont = true;
            fileNoFollowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            fileNoFollowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            fileNoFollowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            fileNoFollowCheckEdit.Properties.AutoWidth = true;
            fileNoFollowCheckEdit.Properties.Caption = "\"nofollow\" für Google";
            myNormalTablePanel2.SetRow(fileNoFollowCheckEdit, 1);
            fileNoFollowCheckEdit.Size = new System.Drawing.Size(400, 17);
            fileNoFollowCheckEdit.TabIndex = 1;
            // 
            // fileNewWindowCheckEdit
            // 
            myNormalTablePanel2.SetColumn(fileNewWindowCheckEdit, 0);
            myNormalTablePanel2.SetColumnSpan(fileNewWindowCheckEdit, 2);
            fileNewWindowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            fileNewWindowCheckEdit.Location = new System.Drawing.Point(0, 14);
            fileNewWindowCheckEdit.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            fileNewWindowCheckEdit.Name = "fileNewWindowCheckEdit";
            fileNewWindowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            fileNewWindowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            fileNewWindowCheckEdit.Properties.Appearance.Options.UseFont = true;
            fileNewWindowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            fileNewWindowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            fileNewWindowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            fileNewWindowCheckEdit.Properties.AutoWidth = true;
            fileNewWindowCheckEdit.Properties.Caption = "Neues Fenster";
            myNormalTablePanel2.SetRow(fileNewWindowCheckEdit, 0);
            fileNewWindowCheckEdit.Size = new System.Drawing.Size(400, 17);
            fileNewWindowCheckEdit.TabIndex = 0;
            // 
            // imageTabPage
            // 
            imageTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            imageTabPage.Appearance.PageClient.Options.UseBackColor = true;
            imageTabPage.Controls.Add(MyPureBorderlessPanelControl3);
            imageTabPage.Margin = new System.Windows.Forms.Padding(0);
            imageTabPage.Name = "imageTabPage";
            imageTabPage.Size = new System.Drawing.Size(464, 481);
            imageTabPage.Text = "Image";
            // 
            // MyPureBorderlessPanelControl3
            // 
            MyPureBorderlessPanelControl3.BackColor = System.Drawing.Color.Transparent;
            MyPureBorderlessPanelControl3.Controls.Add(myNormalTablePanel5);
            MyPureBorderlessPanelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            MyPureBorderlessPanelControl3.Font = new System.Drawing.Font("Segoe UI", 10F);
            MyPureBorderlessPanelControl3.Location = new System.Drawing.Point(0, 0);
            MyPureBorderlessPanelControl3.Name = "MyPureBorderlessPanelControl3";
            MyPureBorderlessPanelControl3.Padding = new System.Windows.Forms.Padding(22, 24, 22, 22);
            MyPureBorderlessPanelControl3.Size = new System.Drawing.Size(464, 481);
            MyPureBorderlessPanelControl3.TabIndex = 0;
            // 
            // myNormalTablePanel5
            // 
            myNormalTablePanel5.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 145F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel5.Controls.Add(buttonImportImage);
            myNormalTablePanel5.Controls.Add(imageTextBox);
            myNormalTablePanel5.Controls.Add(panelOptionsImage);
            myNormalTablePanel5.Controls.Add(imagePreviewPanel);
            myNormalTablePanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel5.Location = new System.Drawing.Point(22, 24);
            myNormalTablePanel5.Name = "myNormalTablePanel5";
            myNormalTablePanel5.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
            myNormalTablePanel5.Size = new System.Drawing.Size(420, 435);
            myNormalTablePanel5.TabIndex = 17;
            // 
            // buttonImportImage
            // 
            buttonImportImage.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonImportImage.Appearance.Options.UseFont = true;
            buttonImportImage.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonImportImage.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel5.SetColumn(buttonImportImage, 0);
            buttonImportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonImportImage.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonImportImage.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonImportImage.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonImportImage.Location = new System.Drawing.Point(0, 37);
            buttonImportImage.Margin = new System.Windows.Forms.Padding(0);
            buttonImportImage.MinimumSize = new System.Drawing.Size(0, 26);
            buttonImportImage.Name = "buttonImportImage";
            myNormalTablePanel5.SetRow(buttonImportImage, 1);
            buttonImportImage.Size = new System.Drawing.Size(145, 26);
            buttonImportImage.TabIndex = 1;
            buttonImportImage.Text = "BILD AUSWÄHLEN";
            buttonImportImage.WantDrawFocusRectangle = true;
            buttonImportImage.Click += new System.EventHandler(buttonImportImage_Click);
            // 
            // imageTextBox
            // 
            myNormalTablePanel5.SetColumn(imageTextBox, 0);
            myNormalTablePanel5.SetColumnSpan(imageTextBox, 2);
            imageTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            imageTextBox.Location = new System.Drawing.Point(0, 0);
            imageTextBox.Name = "imageTextBox";
            imageTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            imageTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            imageTextBox.Properties.Appearance.Options.UseFont = true;
            imageTextBox.Properties.Appearance.Options.UseForeColor = true;
            imageTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            imageTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            imageTextBox.Properties.AutoHeight = false;
            imageTextBox.Properties.NullValuePrompt = null;
            imageTextBox.Properties.ReadOnly = true;
            imageTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel5.SetRow(imageTextBox, 0);
            imageTextBox.Size = new System.Drawing.Size(420, 30);
            imageTextBox.TabIndex = 0;
            imageTextBox.TabStop = false;
            // 
            // panelOptionsImage
            // 
            panelOptionsImage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelOptionsImage.BackColor = System.Drawing.Color.Transparent;
            myNormalTablePanel5.SetColumn(panelOptionsImage, 0);
            myNormalTablePanel5.SetColumnSpan(panelOptionsImage, 2);
            panelOptionsImage.Controls.Add(myNormalTablePanel6);
            panelOptionsImage.Dock = System.Windows.Forms.DockStyle.Fill;
            panelOptionsImage.Font = new System.Drawing.Font("Segoe UI", 10F);
            panelOptionsImage.Location = new System.Drawing.Point(0, 375);
            panelOptionsImage.MinimumSize = new System.Drawing.Size(0, 60);
            panelOptionsImage.Name = "panelOptionsImage";
            myNormalTablePanel5.SetRow(panelOptionsImage, 4);
            panelOptionsImage.Size = new System.Drawing.Size(420, 60);
            panelOptionsImage.TabIndex = 2;
            // 
            // myNormalTablePanel6
            // 
            myNormalTablePanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel6.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myNormalTablePanel6.Controls.Add(imageNoFollowCheckEdit);
            myNormalTablePanel6.Controls.Add(imageNewWindowCheckEdit);
            myNormalTablePanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel6.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel6.Name = "myNormalTablePanel6";
            myNormalTablePanel6.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel6.Size = new System.Drawing.Size(420, 60);
            myNormalTablePanel6.TabIndex = 0;
            // 
            // imageNoFollowCheckEdit
            // 
            myNormalTablePanel6.SetColumn(imageNoFollowCheckEdit, 0);
            myNormalTablePanel6.SetColumnSpan(imageNoFollowCheckEdit, 2);
            imageNoFollowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            imageNoFollowCheckEdit.Location = new System.Drawing.Point(0, 38);
            imageNoFollowCheckEdit.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            imageNoFollowCheckEdit.Name = "imageNoFollowCheckEdit";
            imageNoFollowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            imageNoFollowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            imageNoFollowCheckEdit.Properties.Appearance.Options.UseFont = true;
            imageNoFollowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            imageNoFollowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            imageNoFollowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            imageNoFollowCheckEdit.Properties.AutoWidth = true;
            imageNoFollowCheckEdit.Properties.Caption = "\"nofollow\" für Google";
            myNormalTablePanel6.SetRow(imageNoFollowCheckEdit, 1);
            imageNoFollowCheckEdit.Size = new System.Drawing.Size(400, 17);
            imageNoFollowCheckEdit.TabIndex = 1;
            // 
            // imageNewWindowCheckEdit
            // 
            myNormalTablePanel6.SetColumn(imageNewWindowCheckEdit, 0);
            myNormalTablePanel6.SetColumnSpan(imageNewWindowCheckEdit, 2);
            imageNewWindowCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            imageNewWindowCheckEdit.Location = new System.Drawing.Point(0, 14);
            imageNewWindowCheckEdit.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            imageNewWindowCheckEdit.Name = "imageNewWindowCheckEdit";
            imageNewWindowCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            imageNewWindowCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            imageNewWindowCheckEdit.Properties.Appearance.Options.UseFont = true;
            imageNewWindowCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            imageNewWindowCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            imageNewWindowCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            imageNewWindowCheckEdit.Properties.AutoWidth = true;
            imageNewWindowCheckEdit.Properties.Caption = "Neues Fenster";
            myNormalTablePanel6.SetRow(imageNewWindowCheckEdit, 0);
            imageNewWindowCheckEdit.Size = new System.Drawing.Size(400, 17);
            imageNewWindowCheckEdit.TabIndex = 0;
            // 
            // imagePreviewPanel
            // 
            imagePreviewPanel.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            myNormalTablePanel5.SetColumn(imagePreviewPanel, 0);
            myNormalTablePanel5.SetColumnSpan(imagePreviewPanel, 2);
            imagePreviewPanel.Controls.Add(imagePreviewControl);
            imagePreviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            imagePreviewPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            imagePreviewPanel.Location = new System.Drawing.Point(0, 77);
            imagePreviewPanel.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            imagePreviewPanel.MinimumSize = new System.Drawing.Size(0, 133);
            imagePreviewPanel.Name = "imagePreviewPanel";
            imagePreviewPanel.Padding = new System.Windows.Forms.Padding(1);
            myNormalTablePanel5.SetRow(imagePreviewPanel, 2);
            imagePreviewPanel.Size = new System.Drawing.Size(420, 133);
            imagePreviewPanel.TabIndex = 16;
            imagePreviewPanel.Visible = false;
            // 
            // imagePreviewControl
            // 
            imagePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            imagePreviewControl.Location = new System.Drawing.Point(1, 1);
            imagePreviewControl.Name = "imagePreviewControl";
            imagePreviewControl.Padding = new System.Windows.Forms.Padding(10, 16, 16, 16);
            imagePreviewControl.Size = new System.Drawing.Size(418, 131);
            imagePreviewControl.TabIndex = 0;
            imagePreviewControl.TabStop = false;
            //
            // textTabsSmallControl1
            //
            textTabsSmallControl1.Dock = System.Windows.Forms.DockStyle.Top;
            textTabsSmallControl1.EmptyText = null;
            textTabsSmallControl1.Location = new System.Drawing.Point(0, 1);
            textTabsSmallControl1.MaximumSize = new System.Drawing.Size(4096, 42);
            textTabsSmallControl1.MinimumSize = new System.Drawing.Size(20, 42);
            textTabsSmallControl1.Name = "textTabsSmallControl1";
            textTabsSmallControl1.Size = new System.Drawing.Size(464, 42);
            textTabsSmallControl1.TabIndex = 0;
            textTabsSmallControl1.SelectedHeaderItemChanged += new System.EventHandler<ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl.SelectedHeaderItemChangedEventArgs>(textTabsSmallControl1_SelectedIndexChanged);
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(464, 1);
            formTopHorizontalLine.TabIndex = 7;
            // 
            // SelectInsertUrlHyperLinkForm
            // 
            this.AcceptButton = buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 568);
            this.Controls.Add(tabContainerPanel);
            this.Controls.Add(textTabsSmallControl1);
            this.Controls.Add(formBottomPanel1);
            this.Controls.Add(formTopHorizontalLine);
            this.Controls.Add(barDockControlLeft);
            this.Controls.Add(barDockControlRight);
            this.Controls.Add(barDockControlBottom);
            this.Controls.Add(barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectInsertUrlHyperLinkForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Link";
            this.InitializeTabPage += new System.EventHandler<ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase.InitializeTabPageEventArgs>(UrlEnterFormNew_InitializeTabPage);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectLinkForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectLinkForm_Load);
            this.Shown += new System.EventHandler(this.SelectLinkForm_Shown);
            formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tablePanel2)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)tablePanel2).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tabContainerPanel)).EndInit();
            tabContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(tabControl)).EndInit();
            tabControl.ResumeLayout(false);
            internTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl1)).EndInit();
            MyPureBorderlessPanelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel7)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel7).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelOptionsInternal)).EndInit();
            panelOptionsInternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel8)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel8).ResumeLayout(false);
            myNormalTablePanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(articleComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(internButtonMoreOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(queryStringTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(queryStringTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(internNewWindowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(internNoFollowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pageTreeBorderPanel)).EndInit();
            pageTreeBorderPanel.ResumeLayout(false);
            externTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl4)).EndInit();
            MyPureBorderlessPanelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel3)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel3).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(externUrlTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(externUrlTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsExternal)).EndInit();
            panelOptionsExternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel4)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel4).ResumeLayout(false);
            myNormalTablePanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(externNoFollowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(externNewWindowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(externButtonMoreOptions.Properties)).EndInit();
            fileTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl2)).EndInit();
            MyPureBorderlessPanelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(fileTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fileTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(filePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsFile)).EndInit();
            panelOptionsFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel2).ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(fileNoFollowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fileNewWindowCheckEdit.Properties)).EndInit();
            imageTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(MyPureBorderlessPanelControl3)).EndInit();
            MyPureBorderlessPanelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel5)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel5).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(imageTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelOptionsImage)).EndInit();
            panelOptionsImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel6)).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel6).ResumeLayout(false);
            myNormalTablePanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(imageNoFollowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageNewWindowCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imagePreviewPanel)).EndInit();
            imagePreviewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(imagePreviewControl)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
