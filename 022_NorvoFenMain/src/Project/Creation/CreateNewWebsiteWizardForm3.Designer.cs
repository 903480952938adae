namespace NorvoFen.Main.Project.Creation
{
    partial class CreateNewWebsiteWizardForm3 {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewWebsiteWizardForm3));
            formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            clearMruButton = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            layoutChangeableInfoLabel = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            cancelButton = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonNext = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonBack = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            tabControl = new ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
            firstTabPage = new ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            projectTemplateOrMruSelectControl = new ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend.LayoutSelectionControl();
            tagSelectControl = new ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend.TagSelectionControl();
            titleAndLogoTabPage = new ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myLargeLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
            titleTextEdit = new ExtendedControls.Core.Skinning.CustomTextEdit.Large.MyLargeTextEdit();
            processingTabPage = new ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            myNormalTablePanel3 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myLargeLabelControl3 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
            progressLabel = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            myLoadingBigPictureBox1 = new ExtendedControls.Core.Skinning.CustomPictureBox.MyLoadingLightBigPictureBox();
            errorOccurredTabPage = new ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
            myNormalTablePanel2 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myLargeLabelControl4 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
            mySimpleButton1 = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            errorTextMemoEdit = new ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            processingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            checkPreviousVersionsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            timer1 = new System.Windows.Forms.Timer(components);
            formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            keyTimer = new System.Windows.Forms.Timer(components);
            popupMenu1 = new ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            buttonShowFolderInExplorer = new DevExpress.XtraBars.BarButtonItem();
            barManager1 = new ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            firstTabPage.SuspendLayout();
            titleAndLogoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)titleTextEdit.Properties).BeginInit();
            processingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).BeginInit();
            myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myLoadingBigPictureBox1).BeginInit();
            errorOccurredTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorTextMemoEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorTextMemoEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 617);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(784, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 128F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(clearMruButton);
            tablePanel1.Controls.Add(layoutChangeableInfoLabel);
            tablePanel1.Controls.Add(cancelButton);
            tablePanel1.Controls.Add(buttonNext);
            tablePanel1.Controls.Add(buttonBack);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(754, 26);
            tablePanel1.TabIndex = 0;
            // 
            // clearMruButton
            // 
            clearMruButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            clearMruButton.Appearance.Options.UseFont = true;
            clearMruButton.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            clearMruButton.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(clearMruButton, 0);
            clearMruButton.Dock = System.Windows.Forms.DockStyle.Fill;
            clearMruButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            clearMruButton.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            clearMruButton.InternalImageOffset = new System.Drawing.Point(0, 0);
            clearMruButton.Location = new System.Drawing.Point(0, 0);
            clearMruButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            clearMruButton.Name = "clearMruButton";
            tablePanel1.SetRow(clearMruButton, 0);
            clearMruButton.Size = new System.Drawing.Size(123, 26);
            clearMruButton.TabIndex = 2;
            clearMruButton.Text = "VERLAUF LÖSCHEN";
            clearMruButton.Visible = false;
            clearMruButton.WantDrawFocusRectangle = true;
            clearMruButton.Click += clearMruButton_Click;
            // 
            // layoutChangeableInfoLabel
            // 
            layoutChangeableInfoLabel.AllowHtmlString = true;
            layoutChangeableInfoLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            layoutChangeableInfoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            layoutChangeableInfoLabel.Appearance.Options.UseFont = true;
            layoutChangeableInfoLabel.Appearance.Options.UseForeColor = true;
            layoutChangeableInfoLabel.Appearance.Options.UseTextOptions = true;
            layoutChangeableInfoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutChangeableInfoLabel.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            layoutChangeableInfoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            layoutChangeableInfoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            layoutChangeableInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            tablePanel1.SetColumn(layoutChangeableInfoLabel, 1);
            layoutChangeableInfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutChangeableInfoLabel.IsGrayed = false;
            layoutChangeableInfoLabel.Location = new System.Drawing.Point(139, 0);
            layoutChangeableInfoLabel.Margin = new System.Windows.Forms.Padding(11, 0, 14, 0);
            layoutChangeableInfoLabel.Name = "layoutChangeableInfoLabel";
            tablePanel1.SetRow(layoutChangeableInfoLabel, 0);
            layoutChangeableInfoLabel.Size = new System.Drawing.Size(312, 26);
            layoutChangeableInfoLabel.TabIndex = 3;
            layoutChangeableInfoLabel.Text = "<size=-1>Sie können Layout und Design Ihrer Website jederzeit ändern</size>";
            layoutChangeableInfoLabel.ToolTip = "Sie können Layout und Design Ihrer Website jederzeit ändern.";
            // 
            // cancelButton
            // 
            cancelButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            cancelButton.Appearance.Options.UseFont = true;
            cancelButton.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            cancelButton.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(cancelButton, 2);
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            cancelButton.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            cancelButton.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            cancelButton.InternalImageOffset = new System.Drawing.Point(0, 0);
            cancelButton.Location = new System.Drawing.Point(465, 0);
            cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            cancelButton.Name = "cancelButton";
            tablePanel1.SetRow(cancelButton, 0);
            cancelButton.Size = new System.Drawing.Size(93, 26);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "ABBRECHEN";
            cancelButton.Visible = false;
            cancelButton.WantDrawFocusRectangle = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // buttonNext
            // 
            buttonNext.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonNext.Appearance.Options.UseFont = true;
            buttonNext.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonNext.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonNext, 4);
            buttonNext.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonNext.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNext.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            buttonNext.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonNext.ImageOptions.SvgImage");
            buttonNext.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNext.InternalImageOffset = new System.Drawing.Point(-8, 0);
            buttonNext.Location = new System.Drawing.Point(661, 0);
            buttonNext.Margin = new System.Windows.Forms.Padding(0);
            buttonNext.Name = "buttonNext";
            tablePanel1.SetRow(buttonNext, 0);
            buttonNext.Size = new System.Drawing.Size(93, 26);
            buttonNext.TabIndex = 1;
            buttonNext.Text = "WEITER";
            buttonNext.WantDrawFocusRectangle = true;
            buttonNext.Click += buttonNext_Click;
            // 
            // buttonBack
            // 
            buttonBack.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonBack.Appearance.Options.UseFont = true;
            buttonBack.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonBack.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonBack, 3);
            buttonBack.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonBack.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonBack.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            buttonBack.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonBack.ImageOptions.SvgImage");
            buttonBack.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonBack.InternalImageOffset = new System.Drawing.Point(8, 0);
            buttonBack.Location = new System.Drawing.Point(563, 0);
            buttonBack.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonBack.Name = "buttonBack";
            tablePanel1.SetRow(buttonBack, 0);
            buttonBack.Size = new System.Drawing.Size(93, 26);
            buttonBack.TabIndex = 0;
            buttonBack.Text = "ZURÜCK";
            buttonBack.WantDrawFocusRectangle = true;
            buttonBack.Click += buttonBack_Click;
            // 
            // tabControl
            // 
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 1);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = firstTabPage;
            tabControl.Size = new System.Drawing.Size(784, 616);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { firstTabPage, titleAndLogoTabPage, processingTabPage, errorOccurredTabPage });
            tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
            tabControl.SelectedPageChanging += tabControl_SelectedPageChanging;
            // 
            // firstTabPage
            // 
            firstTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            firstTabPage.Appearance.PageClient.Options.UseBackColor = true;
            firstTabPage.Controls.Add(projectTemplateOrMruSelectControl);
            firstTabPage.Controls.Add(tagSelectControl);
            firstTabPage.Margin = new System.Windows.Forms.Padding(0);
            firstTabPage.Name = "firstTabPage";
            firstTabPage.Size = new System.Drawing.Size(782, 591);
            // 
            // projectTemplateOrMruSelectControl
            // 
            projectTemplateOrMruSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            projectTemplateOrMruSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            projectTemplateOrMruSelectControl.Appearance.Options.UseBackColor = true;
            projectTemplateOrMruSelectControl.Appearance.Options.UseFont = true;
            projectTemplateOrMruSelectControl.AutoScrollPositionX = 0;
            projectTemplateOrMruSelectControl.AutoScrollPositionY = 0;
            projectTemplateOrMruSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            projectTemplateOrMruSelectControl.EmptyText = "Keine Elemente vorhanden";
            projectTemplateOrMruSelectControl.Location = new System.Drawing.Point(240, 0);
            projectTemplateOrMruSelectControl.Name = "projectTemplateOrMruSelectControl";
            projectTemplateOrMruSelectControl.Size = new System.Drawing.Size(542, 591);
            projectTemplateOrMruSelectControl.TabIndex = 1;
            projectTemplateOrMruSelectControl.LayoutDoubleClick += layoutSelectControl_LayoutDoubleClick;
            projectTemplateOrMruSelectControl.LayoutPreviewClick += layoutSelectControl_LayoutPreviewClick;
            projectTemplateOrMruSelectControl.LayoutRightClick += projectTemplateOrMruSelectControl_LayoutRightClick;
            projectTemplateOrMruSelectControl.NeedUpdateUI += layoutSelectControl_NeedUpdateUI_1;
            // 
            // tagSelectControl
            // 
            tagSelectControl.Dock = System.Windows.Forms.DockStyle.Left;
            tagSelectControl.Location = new System.Drawing.Point(0, 0);
            tagSelectControl.Margin = new System.Windows.Forms.Padding(0);
            tagSelectControl.MinimumSize = new System.Drawing.Size(240, 0);
            tagSelectControl.Name = "tagSelectControl";
            tagSelectControl.Size = new System.Drawing.Size(240, 591);
            tagSelectControl.TabIndex = 0;
            tagSelectControl.NeedUpdateUI += tagSelectControl_NeedUpdateUI;
            tagSelectControl.NodeSelected += tagSelectControl_NodeSelected;
            tagSelectControl.FilterChanged += tagSelectControl_FilterChanged;
            tagSelectControl.InfoLinkClicked += tagSelectControl_InfoLinkClicked;
            // 
            // titleAndLogoTabPage
            // 
            titleAndLogoTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            titleAndLogoTabPage.Appearance.PageClient.Options.UseBackColor = true;
            titleAndLogoTabPage.Controls.Add(myNormalTablePanel1);
            titleAndLogoTabPage.Margin = new System.Windows.Forms.Padding(0);
            titleAndLogoTabPage.Name = "titleAndLogoTabPage";
            titleAndLogoTabPage.Size = new System.Drawing.Size(782, 591);
            titleAndLogoTabPage.Text = "Titel";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel1.Controls.Add(myLargeLabelControl1);
            myNormalTablePanel1.Controls.Add(titleTextEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(782, 591);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // myLargeLabelControl1
            // 
            myLargeLabelControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            myLargeLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
            myLargeLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            myLargeLabelControl1.Appearance.Options.UseFont = true;
            myLargeLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLargeLabelControl1, 1);
            myLargeLabelControl1.IsGrayed = false;
            myLargeLabelControl1.Location = new System.Drawing.Point(201, 258);
            myLargeLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            myLargeLabelControl1.Name = "myLargeLabelControl1";
            myNormalTablePanel1.SetRow(myLargeLabelControl1, 1);
            myLargeLabelControl1.Size = new System.Drawing.Size(173, 28);
            myLargeLabelControl1.TabIndex = 5;
            myLargeLabelControl1.Text = "Name Ihrer Website";
            // 
            // titleTextEdit
            // 
            myNormalTablePanel1.SetColumn(titleTextEdit, 1);
            titleTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            titleTextEdit.Location = new System.Drawing.Point(201, 290);
            titleTextEdit.Margin = new System.Windows.Forms.Padding(0);
            titleTextEdit.MinimumWidth = 380;
            titleTextEdit.Name = "titleTextEdit";
            titleTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
            titleTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            titleTextEdit.Properties.Appearance.Options.UseFont = true;
            titleTextEdit.Properties.Appearance.Options.UseForeColor = true;
            titleTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(189, 191, 193);
            titleTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            titleTextEdit.Properties.AutoHeight = false;
            titleTextEdit.Properties.NullValuePrompt = "Name Ihrer Website";
            titleTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(titleTextEdit, 2);
            titleTextEdit.Size = new System.Drawing.Size(380, 43);
            titleTextEdit.TabIndex = 2;
            titleTextEdit.EditValueChanged += titleTextEdit_EditValueChanged;
            // 
            // processingTabPage
            // 
            processingTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            processingTabPage.Appearance.PageClient.Options.UseBackColor = true;
            processingTabPage.Controls.Add(myNormalTablePanel3);
            processingTabPage.Margin = new System.Windows.Forms.Padding(0);
            processingTabPage.Name = "processingTabPage";
            processingTabPage.Size = new System.Drawing.Size(782, 591);
            processingTabPage.Text = "Fertig";
            // 
            // myNormalTablePanel3
            // 
            myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel3.Controls.Add(myLargeLabelControl3);
            myNormalTablePanel3.Controls.Add(progressLabel);
            myNormalTablePanel3.Controls.Add(myLoadingBigPictureBox1);
            myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel3.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel3.Name = "myNormalTablePanel3";
            myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel3.Size = new System.Drawing.Size(782, 591);
            myNormalTablePanel3.TabIndex = 12;
            // 
            // myLargeLabelControl3
            // 
            myLargeLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
            myLargeLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            myLargeLabelControl3.Appearance.Options.UseFont = true;
            myLargeLabelControl3.Appearance.Options.UseForeColor = true;
            myLargeLabelControl3.Appearance.Options.UseTextOptions = true;
            myLargeLabelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            myLargeLabelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            myNormalTablePanel3.SetColumn(myLargeLabelControl3, 0);
            myNormalTablePanel3.SetColumnSpan(myLargeLabelControl3, 5);
            myLargeLabelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            myLargeLabelControl3.IsGrayed = false;
            myLargeLabelControl3.Location = new System.Drawing.Point(0, 212);
            myLargeLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            myLargeLabelControl3.Name = "myLargeLabelControl3";
            myNormalTablePanel3.SetRow(myLargeLabelControl3, 1);
            myLargeLabelControl3.Size = new System.Drawing.Size(782, 28);
            myLargeLabelControl3.TabIndex = 5;
            myLargeLabelControl3.Text = "Ihre Website wird erstellt";
            // 
            // progressLabel
            // 
            progressLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            progressLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            progressLabel.Appearance.Options.UseFont = true;
            progressLabel.Appearance.Options.UseForeColor = true;
            progressLabel.Appearance.Options.UseTextOptions = true;
            progressLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            progressLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            myNormalTablePanel3.SetColumn(progressLabel, 0);
            myNormalTablePanel3.SetColumnSpan(progressLabel, 5);
            progressLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            progressLabel.IsGrayed = true;
            progressLabel.Location = new System.Drawing.Point(0, 364);
            progressLabel.Margin = new System.Windows.Forms.Padding(0);
            progressLabel.Name = "progressLabel";
            myNormalTablePanel3.SetRow(progressLabel, 3);
            progressLabel.Size = new System.Drawing.Size(782, 15);
            progressLabel.TabIndex = 7;
            progressLabel.Text = "<PROGRESS TEXT>";
            // 
            // myLoadingBigPictureBox1
            // 
            myNormalTablePanel3.SetColumn(myLoadingBigPictureBox1, 2);
            myLoadingBigPictureBox1.Location = new System.Drawing.Point(343, 254);
            myLoadingBigPictureBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            myLoadingBigPictureBox1.Name = "myLoadingBigPictureBox1";
            myNormalTablePanel3.SetRow(myLoadingBigPictureBox1, 2);
            myLoadingBigPictureBox1.Size = new System.Drawing.Size(96, 96);
            myLoadingBigPictureBox1.TabIndex = 6;
            myLoadingBigPictureBox1.TabStop = false;
            // 
            // errorOccurredTabPage
            // 
            errorOccurredTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            errorOccurredTabPage.Appearance.PageClient.Options.UseBackColor = true;
            errorOccurredTabPage.Controls.Add(myNormalTablePanel2);
            errorOccurredTabPage.Margin = new System.Windows.Forms.Padding(0);
            errorOccurredTabPage.Name = "errorOccurredTabPage";
            errorOccurredTabPage.Size = new System.Drawing.Size(782, 591);
            errorOccurredTabPage.Text = "Fehler";
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 286F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel2.Controls.Add(myLargeLabelControl4);
            myNormalTablePanel2.Controls.Add(mySimpleButton1);
            myNormalTablePanel2.Controls.Add(errorTextMemoEdit);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(782, 591);
            myNormalTablePanel2.TabIndex = 12;
            // 
            // myLargeLabelControl4
            // 
            myLargeLabelControl4.Anchor = System.Windows.Forms.AnchorStyles.None;
            myLargeLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
            myLargeLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            myLargeLabelControl4.Appearance.Options.UseFont = true;
            myLargeLabelControl4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLargeLabelControl4, 1);
            myLargeLabelControl4.IsGrayed = false;
            myLargeLabelControl4.Location = new System.Drawing.Point(202, 205);
            myLargeLabelControl4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            myLargeLabelControl4.Name = "myLargeLabelControl4";
            myNormalTablePanel2.SetRow(myLargeLabelControl4, 1);
            myLargeLabelControl4.Size = new System.Drawing.Size(53, 28);
            myLargeLabelControl4.TabIndex = 4;
            myLargeLabelControl4.Text = "Fehler";
            // 
            // mySimpleButton1
            // 
            mySimpleButton1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            mySimpleButton1.Appearance.Options.UseFont = true;
            mySimpleButton1.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            mySimpleButton1.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(mySimpleButton1, 1);
            mySimpleButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            mySimpleButton1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            mySimpleButton1.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            mySimpleButton1.InternalImageOffset = new System.Drawing.Point(0, 0);
            mySimpleButton1.Location = new System.Drawing.Point(202, 361);
            mySimpleButton1.Margin = new System.Windows.Forms.Padding(0);
            mySimpleButton1.Name = "mySimpleButton1";
            myNormalTablePanel2.SetRow(mySimpleButton1, 3);
            mySimpleButton1.Size = new System.Drawing.Size(93, 26);
            mySimpleButton1.TabIndex = 11;
            mySimpleButton1.Text = "DETAILS";
            mySimpleButton1.WantDrawFocusRectangle = true;
            mySimpleButton1.Click += mySimpleButton1_Click;
            // 
            // errorTextMemoEdit
            // 
            myNormalTablePanel2.SetColumn(errorTextMemoEdit, 1);
            myNormalTablePanel2.SetColumnSpan(errorTextMemoEdit, 2);
            errorTextMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            errorTextMemoEdit.Location = new System.Drawing.Point(202, 237);
            errorTextMemoEdit.Name = "errorTextMemoEdit";
            errorTextMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            errorTextMemoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            errorTextMemoEdit.Properties.Appearance.Options.UseFont = true;
            errorTextMemoEdit.Properties.Appearance.Options.UseForeColor = true;
            errorTextMemoEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            errorTextMemoEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            errorTextMemoEdit.Properties.NullValuePrompt = null;
            errorTextMemoEdit.Properties.ReadOnly = true;
            errorTextMemoEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel2.SetRow(errorTextMemoEdit, 2);
            errorTextMemoEdit.Size = new System.Drawing.Size(379, 117);
            errorTextMemoEdit.TabIndex = 10;
            // 
            // processingBackgroundWorker
            // 
            processingBackgroundWorker.WorkerReportsProgress = true;
            processingBackgroundWorker.WorkerSupportsCancellation = true;
            processingBackgroundWorker.DoWork += processingBackgroundWorker_DoWork;
            processingBackgroundWorker.ProgressChanged += processingBackgroundWorker_ProgressChanged;
            processingBackgroundWorker.RunWorkerCompleted += processingBackgroundWorker_RunWorkerCompleted;
            // 
            // checkPreviousVersionsBackgroundWorker
            // 
            checkPreviousVersionsBackgroundWorker.WorkerSupportsCancellation = true;
            checkPreviousVersionsBackgroundWorker.DoWork += checkPreviousVersionsBackgroundWorker_DoWork;
            checkPreviousVersionsBackgroundWorker.RunWorkerCompleted += checkPreviousVersionsBackgroundWorker_RunWorkerCompleted;
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(784, 1);
            formTopHorizontalLine.TabIndex = 6;
            // 
            // keyTimer
            // 
            keyTimer.Tick += keyTimer_Tick;
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonShowFolderInExplorer) });
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // buttonShowFolderInExplorer
            // 
            buttonShowFolderInExplorer.Caption = "Projektordner öffnen";
            buttonShowFolderInExplorer.Id = 4;
            buttonShowFolderInExplorer.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShowFolderInExplorer.ImageOptions.SvgImage");
            buttonShowFolderInExplorer.Name = "buttonShowFolderInExplorer";
            buttonShowFolderInExplorer.ItemClick += buttonShowFolderInExplorer_ItemClick;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonShowFolderInExplorer });
            barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(784, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 661);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(784, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 661);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(784, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 661);
            // 
            // CreateNewWebsiteWizardForm3
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 661);
            Controls.Add(tabControl);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("CreateNewWebsiteWizardForm3.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(786, 693);
            Name = "CreateNewWebsiteWizardForm3";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Websites";
            FormClosing += NewWebsiteWizardForm_FormClosing;
            Load += NewWebsiteWizardForm_Load;
            Shown += NewWebsiteWizardForm_Shown;
            formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            tablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            firstTabPage.ResumeLayout(false);
            titleAndLogoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)titleTextEdit.Properties).EndInit();
            processingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel3).EndInit();
            myNormalTablePanel3.ResumeLayout(false);
            myNormalTablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myLoadingBigPictureBox1).EndInit();
            errorOccurredTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorTextMemoEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorTextMemoEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNext;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonBack;
        private ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl tabControl;
        private ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage firstTabPage;
        private ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage titleAndLogoTabPage;
        private ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage processingTabPage;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Large.MyLargeTextEdit titleTextEdit;
        private System.ComponentModel.BackgroundWorker processingBackgroundWorker;
        private ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage errorOccurredTabPage;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl4;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton mySimpleButton1;
        private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit errorTextMemoEdit;
        private System.ComponentModel.BackgroundWorker checkPreviousVersionsBackgroundWorker;
        private System.Windows.Forms.Timer timer1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton cancelButton;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MyLoadingLightBigPictureBox myLoadingBigPictureBox1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl3;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl progressLabel;
        private ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend.LayoutSelectionControl projectTemplateOrMruSelectControl;
        private ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend.TagSelectionControl tagSelectControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl1;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton clearMruButton;
        private System.Windows.Forms.Timer keyTimer;
        private ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem buttonShowFolderInExplorer;
        private ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl layoutChangeableInfoLabel;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel3;
    }
}
