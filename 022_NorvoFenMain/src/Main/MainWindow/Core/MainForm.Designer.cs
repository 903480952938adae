using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Tools.Idle;

namespace NorvoFen.Main.Main.MainWindow.Core
{
    public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
    {
        /// <summary>
        /// Properties are set between BeginInit/SuspendLayout and EndInit/ResumeLayout, so layout
        /// runs once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            mainFormMainSplitContainer = new NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MyMainFormSplitContainerControl();
            pageTreeControl = new NorvoFen.Main.Main.LeftPageSection.MainPageTreeUserControl();
            myWebsiteHeaderBoxPanel = new NorvoFen.ExtendedControls.Core.Specialized.General.HeaderBoxPanel();
            treeFooterPanel = new NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTreeFooter.MyMainFormTreeFooterControl();
            areaTabControl = new NorvoFen.Main.Main.RightAreaSection.General.MainTabUserControl();
            ribbon = new NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.MyRibbonControl();
            manageImagesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            managefilesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            helpTopicsToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            goToTheSupportForumToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            remoteSupportToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            refreshViewToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            checkForUpdatesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            optionsToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            buttonWebsites = new DevExpress.XtraBars.BarButtonItem();
            findToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generateAndPublishWebsiteConfigurableToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generateAndPublishWebsiteCompleteToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generatePageToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            openWebsitePreviewInBrowserToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            showLiveWebsiteToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generateWebsiteConfigurableToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generateWebsiteCompleteToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            validateHyperlinksToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            configureBackupToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            settingsToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            usermanagementToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            showProjectFolderToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            buttonWebsiteExtended = new DevExpress.XtraBars.BarSubItem();
            buttonReminders = new DevExpress.XtraBars.BarButtonItem();
            buttonEditAttributes = new DevExpress.XtraBars.BarButtonItem();
            buttonGenerateMenu = new DevExpress.XtraBars.BarSubItem();
            generateWebsiteButton = new DevExpress.XtraBars.BarButtonItem();
            buttonShowBuildPublishProtocol = new DevExpress.XtraBars.BarButtonItem();
            buttonInternalLists = new DevExpress.XtraBars.BarButtonItem();
            buttonShopFill = new DevExpress.XtraBars.BarButtonItem();
            buttomColumnMode = new DevExpress.XtraBars.BarButtonItem();
            checkAndApplyTemplateModificationsToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            editArticleStylesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            templateItemToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            templateDatabaseFileToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            userToolsToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            infoToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            licensingToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            buttonCreateBackup = new DevExpress.XtraBars.BarButtonItem();
            buttonConfigurePublishing = new DevExpress.XtraBars.BarButtonItem();
            buttonConfigureProject = new DevExpress.XtraBars.BarButtonItem();
            buttonEditLayout = new DevExpress.XtraBars.BarButtonItem();
            generateAndPublishWebsiteSimpleToolStripMenuItem3 = new DevExpress.XtraBars.BarButtonItem();
            buttonRestoreBackup = new DevExpress.XtraBars.BarButtonItem();
            buttonSupport = new DevExpress.XtraBars.BarButtonItem();
            buttonExportBranch = new DevExpress.XtraBars.BarButtonItem();
            barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            buttonPublishMenu = new DevExpress.XtraBars.BarSubItem();
            buttonCheckServerRequirements = new DevExpress.XtraBars.BarButtonItem();
            buttonPrint = new DevExpress.XtraBars.BarButtonItem();
            designerBarSubItem = new DevExpress.XtraBars.BarSubItem();
            buttonDeveloperMode = new DevExpress.XtraBars.BarCheckItem();
            buttonShowLayoutFolder = new DevExpress.XtraBars.BarButtonItem();
            buttonExportArticleGroup = new DevExpress.XtraBars.BarButtonItem();
            buttonCopyLayoutIntoProject = new DevExpress.XtraBars.BarButtonItem();
            buttonCreateNewLayout = new DevExpress.XtraBars.BarButtonItem();
            buttonDeveloperDocumentation = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            buttonShopConfiguration = new DevExpress.XtraBars.BarButtonItem();
            buttonShopArticles = new DevExpress.XtraBars.BarButtonItem();
            buttonShopDiscounts = new DevExpress.XtraBars.BarButtonItem();
            buttonShopTexts = new DevExpress.XtraBars.BarButtonItem();
            buttonShopDashboard = new DevExpress.XtraBars.BarButtonItem();
            buttonShopLegalEntities = new DevExpress.XtraBars.BarButtonItem();
            buttonShopArticleAttributes = new DevExpress.XtraBars.BarButtonItem();
            buttonShopExtended = new DevExpress.XtraBars.BarSubItem();
            buttonShopExportExcel = new DevExpress.XtraBars.BarButtonItem();
            buttonShopExportFull = new DevExpress.XtraBars.BarButtonItem();
            buttonShopValidate = new DevExpress.XtraBars.BarButtonItem();
            buttonRecycler = new DevExpress.XtraBars.BarButtonItem();
            buttonSnapshots = new DevExpress.XtraBars.BarButtonItem();
            buttonEinfuehrung = new DevExpress.XtraBars.BarButtonItem();
            buttonWireframe1 = new DevExpress.XtraBars.BarCheckItem();
            buttonWireframe2 = new DevExpress.XtraBars.BarCheckItem();
            buttonWireframe3 = new DevExpress.XtraBars.BarCheckItem();
            buttonWireframe4 = new DevExpress.XtraBars.BarCheckItem();
            websiteRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            shopRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            extrasRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            supportRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            buttonSnapshotsMenu = new DevExpress.XtraBars.BarSubItem();
            popupMenu1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            popupMenu2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            popupMenu3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            keepAliveTimer = new System.Windows.Forms.Timer(components);
            loadingPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            clientPanel = new System.Windows.Forms.Panel();
            onePixelHorizontalSeparatorTop1 = new NorvoFen.ExtendedControls.Core.Specialized.MainForm.MainFormOnePixelHorizontalSeparatorTop();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)(mainFormMainSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainFormMainSplitContainer.Panel1)).BeginInit();
            mainFormMainSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mainFormMainSplitContainer.Panel2)).BeginInit();
            mainFormMainSplitContainer.Panel2.SuspendLayout();
            mainFormMainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(loadingPanel)).BeginInit();
            loadingPanel.SuspendLayout();
            clientPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainFormMainSplitContainer
            // 
            resources.ApplyResources(mainFormMainSplitContainer, "mainFormMainSplitContainer");
            mainFormMainSplitContainer.Name = "mainFormMainSplitContainer";
            // 
            // mainFormMainSplitContainer.Panel1
            // 
            mainFormMainSplitContainer.Panel1.Controls.Add(pageTreeControl);
            mainFormMainSplitContainer.Panel1.Controls.Add(myWebsiteHeaderBoxPanel);
            mainFormMainSplitContainer.Panel1.Controls.Add(treeFooterPanel);
            mainFormMainSplitContainer.Panel1.MinSize = 200;
            resources.ApplyResources(mainFormMainSplitContainer.Panel1, "mainFormMainSplitContainer.Panel1");
            // 
            // mainFormMainSplitContainer.Panel2
            // 
            mainFormMainSplitContainer.Panel2.Controls.Add(areaTabControl);
            mainFormMainSplitContainer.Panel2.MinSize = 400;
            resources.ApplyResources(mainFormMainSplitContainer.Panel2, "mainFormMainSplitContainer.Panel2");
            mainFormMainSplitContainer.SplitterPosition = 300;
            // 
            // pageTreeControl
            // 
            pageTreeControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("pageTreeControl.Appearance.Font");
            pageTreeControl.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("pageTreeControl.Appearance.ForeColor");
            pageTreeControl.Appearance.Options.UseFont = true;
            pageTreeControl.Appearance.Options.UseForeColor = true;
            pageTreeControl.AutoScrollPositionX = 0;
            pageTreeControl.AutoScrollPositionY = 0;
            resources.ApplyResources(pageTreeControl, "pageTreeControl");
            pageTreeControl.ExternalDoubleClickHandler = null;
            pageTreeControl.Name = "pageTreeControl";
            pageTreeControl.AfterSelect += pageTreeControl_AfterSelect;
            // 
            // myWebsiteHeaderBoxPanel
            // 
            resources.ApplyResources(myWebsiteHeaderBoxPanel, "myWebsiteHeaderBoxPanel");
            myWebsiteHeaderBoxPanel.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            myWebsiteHeaderBoxPanel.Name = "myWebsiteHeaderBoxPanel";
            // 
            // treeFooterPanel
            // 
            resources.ApplyResources(treeFooterPanel, "treeFooterPanel");
            treeFooterPanel.Name = "treeFooterPanel";
            treeFooterPanel.AddButtonClick += treeFooterPanel_AddButtonClick;
            // 
            // areaTabControl
            // 
            areaTabControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("areaTabControl.Appearance.Font");
            areaTabControl.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("areaTabControl.Appearance.ForeColor");
            areaTabControl.Appearance.Options.UseFont = true;
            areaTabControl.Appearance.Options.UseForeColor = true;
            areaTabControl.AutoScrollPositionX = 0;
            areaTabControl.AutoScrollPositionY = 0;
            resources.ApplyResources(areaTabControl, "areaTabControl");
            areaTabControl.Name = "areaTabControl";
            // 
            // ribbon
            // 
            ribbon.AllowMinimizeRibbon = false;
            resources.ApplyResources(ribbon, "ribbon");
            // 
            // ribbon.Items
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, manageImagesToolStripMenuItem, managefilesToolStripMenuItem, helpTopicsToolStripMenuItem, goToTheSupportForumToolStripMenuItem, remoteSupportToolStripMenuItem, refreshViewToolStripMenuItem, checkForUpdatesToolStripMenuItem, optionsToolStripMenuItem, buttonWebsites, findToolStripMenuItem, generateAndPublishWebsiteConfigurableToolStripMenuItem, generateAndPublishWebsiteCompleteToolStripMenuItem, generatePageToolStripMenuItem, openWebsitePreviewInBrowserToolStripMenuItem, showLiveWebsiteToolStripMenuItem, generateWebsiteConfigurableToolStripMenuItem, generateWebsiteCompleteToolStripMenuItem, validateHyperlinksToolStripMenuItem, configureBackupToolStripMenuItem, settingsToolStripMenuItem, usermanagementToolStripMenuItem, showProjectFolderToolStripMenuItem, buttonWebsiteExtended, checkAndApplyTemplateModificationsToolStripMenuItem, editArticleStylesToolStripMenuItem, templateItemToolStripMenuItem, templateDatabaseFileToolStripMenuItem, userToolsToolStripMenuItem, infoToolStripMenuItem, licensingToolStripMenuItem, buttonCreateBackup, buttonEditAttributes, buttonConfigurePublishing, buttonConfigureProject, buttonEditLayout, generateAndPublishWebsiteSimpleToolStripMenuItem3, generateWebsiteButton, buttonRestoreBackup, buttonSupport, buttonExportBranch, barSubItem2, buttonPublishMenu, buttonGenerateMenu, buttonPrint, designerBarSubItem, buttonDeveloperMode, buttonShowLayoutFolder, buttonDeveloperDocumentation, buttonCopyLayoutIntoProject, buttonCreateNewLayout, buttonExportArticleGroup, buttonShopConfiguration, buttonShopArticles, buttonShopDiscounts, buttonShopTexts, buttonShopDashboard, buttonShopLegalEntities, buttonShopArticleAttributes, buttonShopExtended, buttonShopValidate, buttonShopFill, buttonShopExportExcel, buttonShopExportFull, buttonRecycler, barButtonItem1, buttonSnapshots, buttonReminders, buttomColumnMode, buttonShowBuildPublishProtocol, buttonEinfuehrung, buttonWireframe1, buttonWireframe2, buttonWireframe3, buttonWireframe4, buttonInternalLists, buttonCheckServerRequirements });
            ribbon.MaxItemId = 28;
            ribbon.Name = "ribbon";
            // 
            // ribbon.OptionsPageCategories
            // 
            ribbon.OptionsPageCategories.ShowCaptions = false;
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { websiteRibbonPage, shopRibbonPage, extrasRibbonPage, supportRibbonPage });
            ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemMarqueeProgressBar1, repositoryItemPictureEdit1, repositoryItemImageEdit1 });
            ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowToolbarCustomizeItem = false;
            ribbon.Toolbar.ShowCustomizeItem = false;
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            ribbon.SelectedPageChanged += ribbon_SelectedPageChanged;
            // 
            // manageImagesToolStripMenuItem
            // 
            resources.ApplyResources(manageImagesToolStripMenuItem, "manageImagesToolStripMenuItem");
            manageImagesToolStripMenuItem.Id = 13;
            manageImagesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            manageImagesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            manageImagesToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D2);
            manageImagesToolStripMenuItem.Name = "manageImagesToolStripMenuItem";
            manageImagesToolStripMenuItem.ItemClick += manageImagesToolStripMenuItem_ItemClick;
            // 
            // managefilesToolStripMenuItem
            // 
            resources.ApplyResources(managefilesToolStripMenuItem, "managefilesToolStripMenuItem");
            managefilesToolStripMenuItem.Id = 14;
            managefilesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            managefilesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            managefilesToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D3);
            managefilesToolStripMenuItem.Name = "managefilesToolStripMenuItem";
            managefilesToolStripMenuItem.ItemClick += managefilesToolStripMenuItem_ItemClick;
            // 
            // helpTopicsToolStripMenuItem
            // 
            resources.ApplyResources(helpTopicsToolStripMenuItem, "helpTopicsToolStripMenuItem");
            helpTopicsToolStripMenuItem.Id = 18;
            helpTopicsToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("helpTopicsToolStripMenuItem.ImageOptions.SvgImage");
            helpTopicsToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            helpTopicsToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            helpTopicsToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            helpTopicsToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            helpTopicsToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            helpTopicsToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            helpTopicsToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            helpTopicsToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            helpTopicsToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
            helpTopicsToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            helpTopicsToolStripMenuItem.ItemClick += helpTopicsToolStripMenuItem_ItemClick;
            // 
            // goToTheSupportForumToolStripMenuItem
            // 
            resources.ApplyResources(goToTheSupportForumToolStripMenuItem, "goToTheSupportForumToolStripMenuItem");
            goToTheSupportForumToolStripMenuItem.Id = 19;
            goToTheSupportForumToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("goToTheSupportForumToolStripMenuItem.ImageOptions.SvgImage");
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            goToTheSupportForumToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            goToTheSupportForumToolStripMenuItem.Name = "goToTheSupportForumToolStripMenuItem";
            goToTheSupportForumToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            goToTheSupportForumToolStripMenuItem.ItemClick += goToTheSupportForumToolStripMenuItem_ItemClick;
            // 
            // remoteSupportToolStripMenuItem
            // 
            resources.ApplyResources(remoteSupportToolStripMenuItem, "remoteSupportToolStripMenuItem");
            remoteSupportToolStripMenuItem.Id = 21;
            remoteSupportToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("remoteSupportToolStripMenuItem.ImageOptions.SvgImage");
            remoteSupportToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            remoteSupportToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            remoteSupportToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            remoteSupportToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            remoteSupportToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            remoteSupportToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            remoteSupportToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            remoteSupportToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            remoteSupportToolStripMenuItem.Name = "remoteSupportToolStripMenuItem";
            remoteSupportToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            remoteSupportToolStripMenuItem.ItemClick += remoteSupportToolStripMenuItem_ItemClick;
            // 
            // refreshViewToolStripMenuItem
            // 
            resources.ApplyResources(refreshViewToolStripMenuItem, "refreshViewToolStripMenuItem");
            refreshViewToolStripMenuItem.Id = 22;
            refreshViewToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("refreshViewToolStripMenuItem.ImageOptions.SvgImage");
            refreshViewToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            refreshViewToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            refreshViewToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            refreshViewToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            refreshViewToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            refreshViewToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            refreshViewToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            refreshViewToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            refreshViewToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
            refreshViewToolStripMenuItem.Name = "refreshViewToolStripMenuItem";
            refreshViewToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            refreshViewToolStripMenuItem.ItemClick += refreshViewToolStripMenuItem_ItemClick;
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            resources.ApplyResources(checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
            checkForUpdatesToolStripMenuItem.Id = 24;
            checkForUpdatesToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("checkForUpdatesToolStripMenuItem.ImageOptions.SvgImage");
            checkForUpdatesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            checkForUpdatesToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            checkForUpdatesToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            checkForUpdatesToolStripMenuItem.ItemClick += checkForUpdatesToolStripMenuItem_ItemClick;
            // 
            // optionsToolStripMenuItem
            // 
            resources.ApplyResources(optionsToolStripMenuItem, "optionsToolStripMenuItem");
            optionsToolStripMenuItem.Id = 25;
            optionsToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("optionsToolStripMenuItem.ImageOptions.SvgImage");
            optionsToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            optionsToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            optionsToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            optionsToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            optionsToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            optionsToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            optionsToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            optionsToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            optionsToolStripMenuItem.ItemClick += optionsToolStripMenuItem_ItemClick;
            // 
            // buttonWebsites
            // 
            resources.ApplyResources(buttonWebsites, "buttonWebsites");
            buttonWebsites.Id = 32;
            buttonWebsites.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWebsites.ImageOptions.SvgImage");
            buttonWebsites.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonWebsites.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsites.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonWebsites.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsites.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonWebsites.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsites.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonWebsites.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsites.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
            buttonWebsites.Name = "buttonWebsites";
            buttonWebsites.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonWebsites.ItemClick += buttonWebsites_ItemClick;
            // 
            // findToolStripMenuItem
            // 
            resources.ApplyResources(findToolStripMenuItem, "findToolStripMenuItem");
            findToolStripMenuItem.Id = 44;
            findToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("findToolStripMenuItem.ImageOptions.SvgImage");
            findToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            findToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            findToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            findToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            findToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            findToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            findToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            findToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            findToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F);
            findToolStripMenuItem.Name = "findToolStripMenuItem";
            findToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            findToolStripMenuItem.ItemClick += findToolStripMenuItem_ItemClick;
            // 
            // generateAndPublishWebsiteConfigurableToolStripMenuItem
            // 
            resources.ApplyResources(generateAndPublishWebsiteConfigurableToolStripMenuItem, "generateAndPublishWebsiteConfigurableToolStripMenuItem");
            generateAndPublishWebsiteConfigurableToolStripMenuItem.Id = 47;
            generateAndPublishWebsiteConfigurableToolStripMenuItem.Name = "generateAndPublishWebsiteConfigurableToolStripMenuItem";
            generateAndPublishWebsiteConfigurableToolStripMenuItem.ItemClick += generateAndPublishWebsiteConfigurableToolStripMenuItem_ItemClick;
            // 
            // generateAndPublishWebsiteCompleteToolStripMenuItem
            // 
            resources.ApplyResources(generateAndPublishWebsiteCompleteToolStripMenuItem, "generateAndPublishWebsiteCompleteToolStripMenuItem");
            generateAndPublishWebsiteCompleteToolStripMenuItem.Id = 48;
            generateAndPublishWebsiteCompleteToolStripMenuItem.Name = "generateAndPublishWebsiteCompleteToolStripMenuItem";
            generateAndPublishWebsiteCompleteToolStripMenuItem.ItemClick += generateAndPublishWebsiteCompleteToolStripMenuItem_ItemClick;
            // 
            // generatePageToolStripMenuItem
            // 
            resources.ApplyResources(generatePageToolStripMenuItem, "generatePageToolStripMenuItem");
            generatePageToolStripMenuItem.Id = 51;
            generatePageToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F6);
            generatePageToolStripMenuItem.Name = "generatePageToolStripMenuItem";
            generatePageToolStripMenuItem.ItemClick += generatePageToolStripMenuItem_ItemClick;
            // 
            // openWebsitePreviewInBrowserToolStripMenuItem
            // 
            resources.ApplyResources(openWebsitePreviewInBrowserToolStripMenuItem, "openWebsitePreviewInBrowserToolStripMenuItem");
            openWebsitePreviewInBrowserToolStripMenuItem.Id = 52;
            openWebsitePreviewInBrowserToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("openWebsitePreviewInBrowserToolStripMenuItem.ImageOptions.SvgImage");
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            openWebsitePreviewInBrowserToolStripMenuItem.Name = "openWebsitePreviewInBrowserToolStripMenuItem";
            openWebsitePreviewInBrowserToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            openWebsitePreviewInBrowserToolStripMenuItem.ItemClick += openWebsitePreviewInBrowserToolStripMenuItem_ItemClick;
            // 
            // showLiveWebsiteToolStripMenuItem
            // 
            resources.ApplyResources(showLiveWebsiteToolStripMenuItem, "showLiveWebsiteToolStripMenuItem");
            showLiveWebsiteToolStripMenuItem.Id = 53;
            showLiveWebsiteToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("showLiveWebsiteToolStripMenuItem.ImageOptions.SvgImage");
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            showLiveWebsiteToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            showLiveWebsiteToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5);
            showLiveWebsiteToolStripMenuItem.Name = "showLiveWebsiteToolStripMenuItem";
            showLiveWebsiteToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            showLiveWebsiteToolStripMenuItem.ItemClick += showLiveWebsiteToolStripMenuItem_ItemClick;
            // 
            // generateWebsiteConfigurableToolStripMenuItem
            // 
            resources.ApplyResources(generateWebsiteConfigurableToolStripMenuItem, "generateWebsiteConfigurableToolStripMenuItem");
            generateWebsiteConfigurableToolStripMenuItem.Id = 55;
            generateWebsiteConfigurableToolStripMenuItem.Name = "generateWebsiteConfigurableToolStripMenuItem";
            generateWebsiteConfigurableToolStripMenuItem.ItemClick += generateWebsiteConfigurableToolStripMenuItem_ItemClick;
            // 
            // generateWebsiteCompleteToolStripMenuItem
            // 
            resources.ApplyResources(generateWebsiteCompleteToolStripMenuItem, "generateWebsiteCompleteToolStripMenuItem");
            generateWebsiteCompleteToolStripMenuItem.Id = 56;
            generateWebsiteCompleteToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.B);
            generateWebsiteCompleteToolStripMenuItem.Name = "generateWebsiteCompleteToolStripMenuItem";
            generateWebsiteCompleteToolStripMenuItem.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.False;
            generateWebsiteCompleteToolStripMenuItem.ItemClick += generateWebsiteCompleteToolStripMenuItem_ItemClick;
            // 
            // validateHyperlinksToolStripMenuItem
            // 
            resources.ApplyResources(validateHyperlinksToolStripMenuItem, "validateHyperlinksToolStripMenuItem");
            validateHyperlinksToolStripMenuItem.Id = 61;
            validateHyperlinksToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("validateHyperlinksToolStripMenuItem.ImageOptions.SvgImage");
            validateHyperlinksToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            validateHyperlinksToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            validateHyperlinksToolStripMenuItem.Name = "validateHyperlinksToolStripMenuItem";
            validateHyperlinksToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            validateHyperlinksToolStripMenuItem.ItemClick += validateHyperlinksToolStripMenuItem_ItemClick;
            // 
            // configureBackupToolStripMenuItem
            // 
            resources.ApplyResources(configureBackupToolStripMenuItem, "configureBackupToolStripMenuItem");
            configureBackupToolStripMenuItem.Id = 62;
            configureBackupToolStripMenuItem.Name = "configureBackupToolStripMenuItem";
            configureBackupToolStripMenuItem.ItemClick += configureBackupToolStripMenuItem_ItemClick;
            // 
            // settingsToolStripMenuItem
            // 
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            settingsToolStripMenuItem.Id = 63;
            settingsToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("settingsToolStripMenuItem.ImageOptions.SvgImage");
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.ItemClick += settingsToolStripMenuItem_ItemClick;
            // 
            // usermanagementToolStripMenuItem
            // 
            resources.ApplyResources(usermanagementToolStripMenuItem, "usermanagementToolStripMenuItem");
            usermanagementToolStripMenuItem.Id = 64;
            usermanagementToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            usermanagementToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            usermanagementToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            usermanagementToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            usermanagementToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            usermanagementToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            usermanagementToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            usermanagementToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            usermanagementToolStripMenuItem.Name = "usermanagementToolStripMenuItem";
            usermanagementToolStripMenuItem.ItemClick += usermanagementToolStripMenuItem_ItemClick;
            // 
            // showProjectFolderToolStripMenuItem
            // 
            resources.ApplyResources(showProjectFolderToolStripMenuItem, "showProjectFolderToolStripMenuItem");
            showProjectFolderToolStripMenuItem.Id = 65;
            showProjectFolderToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.P);
            showProjectFolderToolStripMenuItem.Name = "showProjectFolderToolStripMenuItem";
            showProjectFolderToolStripMenuItem.ItemClick += showProjectFolderToolStripMenuItem_ItemClick;
            // 
            // buttonWebsiteExtended
            // 
            resources.ApplyResources(buttonWebsiteExtended, "buttonWebsiteExtended");
            buttonWebsiteExtended.Id = 67;
            buttonWebsiteExtended.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWebsiteExtended.ImageOptions.SvgImage");
            buttonWebsiteExtended.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonWebsiteExtended.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsiteExtended.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonWebsiteExtended.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsiteExtended.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonWebsiteExtended.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsiteExtended.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonWebsiteExtended.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonWebsiteExtended.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonReminders, true), new DevExpress.XtraBars.LinkPersistInfo(manageImagesToolStripMenuItem, true), new DevExpress.XtraBars.LinkPersistInfo(managefilesToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(buttonEditAttributes, true), new DevExpress.XtraBars.LinkPersistInfo(buttonGenerateMenu, true), new DevExpress.XtraBars.LinkPersistInfo(settingsToolStripMenuItem, true), new DevExpress.XtraBars.LinkPersistInfo(usermanagementToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(showProjectFolderToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(buttonShopFill, true), new DevExpress.XtraBars.LinkPersistInfo(buttomColumnMode) });
            buttonWebsiteExtended.Name = "buttonWebsiteExtended";
            buttonWebsiteExtended.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // buttonReminders
            // 
            resources.ApplyResources(buttonReminders, "buttonReminders");
            buttonReminders.Id = 18;
            buttonReminders.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonReminders.ImageOptions.SvgImage");
            buttonReminders.Name = "buttonReminders";
            buttonReminders.ItemClick += buttonReminders_ItemClick;
            // 
            // buttonEditAttributes
            // 
            resources.ApplyResources(buttonEditAttributes, "buttonEditAttributes");
            buttonEditAttributes.Id = 116;
            buttonEditAttributes.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonEditAttributes.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonEditAttributes.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D1);
            buttonEditAttributes.Name = "buttonEditAttributes";
            buttonEditAttributes.ItemClick += buttonEditAttributes_ItemClick;
            // 
            // buttonGenerateMenu
            // 
            resources.ApplyResources(buttonGenerateMenu, "buttonGenerateMenu");
            buttonGenerateMenu.Id = 161;
            buttonGenerateMenu.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonGenerateMenu.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonGenerateMenu.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonGenerateMenu.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonGenerateMenu.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonGenerateMenu.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonGenerateMenu.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonGenerateMenu.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonGenerateMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(generateWebsiteButton), new DevExpress.XtraBars.LinkPersistInfo(generateWebsiteConfigurableToolStripMenuItem, true), new DevExpress.XtraBars.LinkPersistInfo(generateWebsiteCompleteToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(generatePageToolStripMenuItem, true), new DevExpress.XtraBars.LinkPersistInfo(buttonShowBuildPublishProtocol, true), new DevExpress.XtraBars.LinkPersistInfo(buttonInternalLists) });
            buttonGenerateMenu.Name = "buttonGenerateMenu";
            buttonGenerateMenu.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // generateWebsiteButton
            // 
            resources.ApplyResources(generateWebsiteButton, "generateWebsiteButton");
            generateWebsiteButton.Id = 131;
            generateWebsiteButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            generateWebsiteButton.Name = "generateWebsiteButton";
            generateWebsiteButton.ItemClick += generateWebsiteSimpleToolStripMenuItem_ItemClick;
            // 
            // buttonShowBuildPublishProtocol
            // 
            resources.ApplyResources(buttonShowBuildPublishProtocol, "buttonShowBuildPublishProtocol");
            buttonShowBuildPublishProtocol.Id = 20;
            buttonShowBuildPublishProtocol.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P);
            buttonShowBuildPublishProtocol.Name = "buttonShowBuildPublishProtocol";
            buttonShowBuildPublishProtocol.ItemClick += buttonShowBuildPublishProtocol_ItemClick;
            // 
            // buttonInternalLists
            // 
            resources.ApplyResources(buttonInternalLists, "buttonInternalLists");
            buttonInternalLists.Id = 26;
            buttonInternalLists.Name = "buttonInternalLists";
            buttonInternalLists.ItemClick += buttonInternalLists_ItemClick;
            // 
            // buttonShopFill
            // 
            resources.ApplyResources(buttonShopFill, "buttonShopFill");
            buttonShopFill.Id = 192;
            buttonShopFill.Name = "buttonShopFill";
            buttonShopFill.ItemClick += buttonShopFill_ItemClick;
            // 
            // buttomColumnMode
            // 
            resources.ApplyResources(buttomColumnMode, "buttomColumnMode");
            buttomColumnMode.Id = 19;
            buttomColumnMode.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            buttomColumnMode.Name = "buttomColumnMode";
            buttomColumnMode.ItemClick += buttomColumnMode_ItemClick;
            // 
            // checkAndApplyTemplateModificationsToolStripMenuItem
            // 
            resources.ApplyResources(checkAndApplyTemplateModificationsToolStripMenuItem, "checkAndApplyTemplateModificationsToolStripMenuItem");
            checkAndApplyTemplateModificationsToolStripMenuItem.Id = 76;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.T);
            checkAndApplyTemplateModificationsToolStripMenuItem.Name = "checkAndApplyTemplateModificationsToolStripMenuItem";
            checkAndApplyTemplateModificationsToolStripMenuItem.ItemClick += checkAndApplyTemplateModificationsToolStripMenuItem_ItemClick;
            // 
            // editArticleStylesToolStripMenuItem
            // 
            resources.ApplyResources(editArticleStylesToolStripMenuItem, "editArticleStylesToolStripMenuItem");
            editArticleStylesToolStripMenuItem.Id = 77;
            editArticleStylesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            editArticleStylesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            editArticleStylesToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            editArticleStylesToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            editArticleStylesToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            editArticleStylesToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            editArticleStylesToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            editArticleStylesToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            editArticleStylesToolStripMenuItem.Name = "editArticleStylesToolStripMenuItem";
            editArticleStylesToolStripMenuItem.ItemClick += editArticleStylesToolStripMenuItem_ItemClick;
            // 
            // templateItemToolStripMenuItem
            // 
            resources.ApplyResources(templateItemToolStripMenuItem, "templateItemToolStripMenuItem");
            templateItemToolStripMenuItem.Id = 89;
            templateItemToolStripMenuItem.Name = "templateItemToolStripMenuItem";
            // 
            // templateDatabaseFileToolStripMenuItem
            // 
            resources.ApplyResources(templateDatabaseFileToolStripMenuItem, "templateDatabaseFileToolStripMenuItem");
            templateDatabaseFileToolStripMenuItem.Id = 93;
            templateDatabaseFileToolStripMenuItem.Name = "templateDatabaseFileToolStripMenuItem";
            // 
            // userToolsToolStripMenuItem
            // 
            resources.ApplyResources(userToolsToolStripMenuItem, "userToolsToolStripMenuItem");
            userToolsToolStripMenuItem.Enabled = false;
            userToolsToolStripMenuItem.Id = 102;
            userToolsToolStripMenuItem.Name = "userToolsToolStripMenuItem";
            // 
            // infoToolStripMenuItem
            // 
            resources.ApplyResources(infoToolStripMenuItem, "infoToolStripMenuItem");
            infoToolStripMenuItem.Id = 105;
            infoToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("infoToolStripMenuItem.ImageOptions.SvgImage");
            infoToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            infoToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            infoToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            infoToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            infoToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            infoToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            infoToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            infoToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            infoToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            infoToolStripMenuItem.ItemClick += infoToolStripMenuItem_ItemClick;
            // 
            // licensingToolStripMenuItem
            // 
            resources.ApplyResources(licensingToolStripMenuItem, "licensingToolStripMenuItem");
            licensingToolStripMenuItem.Id = 109;
            licensingToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("licensingToolStripMenuItem.ImageOptions.SvgImage");
            licensingToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            licensingToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            licensingToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            licensingToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            licensingToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            licensingToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            licensingToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            licensingToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            licensingToolStripMenuItem.Name = "licensingToolStripMenuItem";
            licensingToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            licensingToolStripMenuItem.ItemClick += licensingToolStripMenuItem_ItemClick;
            // 
            // buttonCreateBackup
            // 
            resources.ApplyResources(buttonCreateBackup, "buttonCreateBackup");
            buttonCreateBackup.Id = 115;
            buttonCreateBackup.Name = "buttonCreateBackup";
            buttonCreateBackup.ItemClick += buttonCreateBackup_ItemClick;
            // 
            // buttonConfigurePublishing
            // 
            resources.ApplyResources(buttonConfigurePublishing, "buttonConfigurePublishing");
            buttonConfigurePublishing.Id = 117;
            buttonConfigurePublishing.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonConfigurePublishing.ImageOptions.SvgImage");
            buttonConfigurePublishing.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonConfigurePublishing.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigurePublishing.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonConfigurePublishing.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigurePublishing.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonConfigurePublishing.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigurePublishing.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonConfigurePublishing.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigurePublishing.Name = "buttonConfigurePublishing";
            buttonConfigurePublishing.ItemClick += buttonConfigurePublishing_ItemClick;
            // 
            // buttonConfigureProject
            // 
            resources.ApplyResources(buttonConfigureProject, "buttonConfigureProject");
            buttonConfigureProject.Id = 119;
            buttonConfigureProject.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonConfigureProject.ImageOptions.SvgImage");
            buttonConfigureProject.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonConfigureProject.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigureProject.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonConfigureProject.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigureProject.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonConfigureProject.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigureProject.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonConfigureProject.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonConfigureProject.Name = "buttonConfigureProject";
            buttonConfigureProject.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonConfigureProject.ItemClick += buttonConfigureProject_ItemClick;
            // 
            // buttonEditLayout
            // 
            resources.ApplyResources(buttonEditLayout, "buttonEditLayout");
            buttonEditLayout.Id = 129;
            buttonEditLayout.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonEditLayout.ImageOptions.SvgImage");
            buttonEditLayout.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonEditLayout.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonEditLayout.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonEditLayout.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonEditLayout.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonEditLayout.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonEditLayout.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonEditLayout.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonEditLayout.Name = "buttonEditLayout";
            buttonEditLayout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonEditLayout.ItemClick += editlayoutToolStripMenuItem_ItemClick;
            // 
            // generateAndPublishWebsiteSimpleToolStripMenuItem3
            // 
            resources.ApplyResources(generateAndPublishWebsiteSimpleToolStripMenuItem3, "generateAndPublishWebsiteSimpleToolStripMenuItem3");
            generateAndPublishWebsiteSimpleToolStripMenuItem3.Id = 130;
            generateAndPublishWebsiteSimpleToolStripMenuItem3.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("generateAndPublishWebsiteSimpleToolStripMenuItem3.ImageOptions.SvgImage");
            generateAndPublishWebsiteSimpleToolStripMenuItem3.Name = "generateAndPublishWebsiteSimpleToolStripMenuItem3";
            generateAndPublishWebsiteSimpleToolStripMenuItem3.ItemClick += generateAndPublishWebsiteToolStripButton_ItemClick;
            // 
            // buttonRestoreBackup
            // 
            resources.ApplyResources(buttonRestoreBackup, "buttonRestoreBackup");
            buttonRestoreBackup.Id = 135;
            buttonRestoreBackup.Name = "buttonRestoreBackup";
            buttonRestoreBackup.ItemClick += buttonRestoreBackup_ItemClick;
            // 
            // buttonSupport
            // 
            resources.ApplyResources(buttonSupport, "buttonSupport");
            buttonSupport.Id = 150;
            buttonSupport.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonSupport.ImageOptions.SvgImage");
            buttonSupport.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonSupport.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonSupport.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonSupport.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonSupport.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonSupport.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonSupport.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonSupport.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonSupport.Name = "buttonSupport";
            buttonSupport.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonSupport.ItemClick += buttonSupport_ItemClick;
            // 
            // buttonExportBranch
            // 
            resources.ApplyResources(buttonExportBranch, "buttonExportBranch");
            buttonExportBranch.Id = 151;
            buttonExportBranch.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonExportBranch.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonExportBranch.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonExportBranch.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonExportBranch.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonExportBranch.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonExportBranch.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonExportBranch.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonExportBranch.Name = "buttonExportBranch";
            buttonExportBranch.ItemClick += buttonExportBranch_ItemClick;
            // 
            // barSubItem2
            // 
            resources.ApplyResources(barSubItem2, "barSubItem2");
            barSubItem2.Id = 152;
            barSubItem2.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("barSubItem2.ImageOptions.SvgImage");
            barSubItem2.ItemAppearance.Disabled.Options.UseTextOptions = true;
            barSubItem2.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            barSubItem2.ItemAppearance.Hovered.Options.UseTextOptions = true;
            barSubItem2.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            barSubItem2.ItemAppearance.Normal.Options.UseTextOptions = true;
            barSubItem2.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            barSubItem2.ItemAppearance.Pressed.Options.UseTextOptions = true;
            barSubItem2.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonCreateBackup), new DevExpress.XtraBars.LinkPersistInfo(buttonRestoreBackup), new DevExpress.XtraBars.LinkPersistInfo(configureBackupToolStripMenuItem, true) });
            barSubItem2.Name = "barSubItem2";
            barSubItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // buttonPublishMenu
            // 
            resources.ApplyResources(buttonPublishMenu, "buttonPublishMenu");
            buttonPublishMenu.Id = 160;
            buttonPublishMenu.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonPublishMenu.ImageOptions.SvgImage");
            buttonPublishMenu.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonPublishMenu.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPublishMenu.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonPublishMenu.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPublishMenu.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonPublishMenu.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPublishMenu.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonPublishMenu.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPublishMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(generateAndPublishWebsiteSimpleToolStripMenuItem3), new DevExpress.XtraBars.LinkPersistInfo(generateAndPublishWebsiteConfigurableToolStripMenuItem, true), new DevExpress.XtraBars.LinkPersistInfo(generateAndPublishWebsiteCompleteToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(buttonConfigurePublishing, true), new DevExpress.XtraBars.LinkPersistInfo(buttonCheckServerRequirements) });
            buttonPublishMenu.Name = "buttonPublishMenu";
            buttonPublishMenu.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonPublishMenu.GetItemData += buttonPublishMenu_GetItemData;
            // 
            // buttonCheckServerRequirements
            // 
            resources.ApplyResources(buttonCheckServerRequirements, "buttonCheckServerRequirements");
            buttonCheckServerRequirements.Id = 27;
            buttonCheckServerRequirements.Name = "buttonCheckServerRequirements";
            buttonCheckServerRequirements.ItemClick += buttonCheckServerRequirements_ItemClick;
            // 
            // buttonPrint
            // 
            resources.ApplyResources(buttonPrint, "buttonPrint");
            buttonPrint.Id = 168;
            buttonPrint.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonPrint.ImageOptions.SvgImage");
            buttonPrint.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonPrint.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPrint.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonPrint.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPrint.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonPrint.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPrint.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonPrint.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonPrint.Name = "buttonPrint";
            buttonPrint.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonPrint.ItemClick += buttonPrint_ItemClick;
            // 
            // designerBarSubItem
            // 
            resources.ApplyResources(designerBarSubItem, "designerBarSubItem");
            designerBarSubItem.Id = 171;
            designerBarSubItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("designerBarSubItem.ImageOptions.SvgImage");
            designerBarSubItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            designerBarSubItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            designerBarSubItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            designerBarSubItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            designerBarSubItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            designerBarSubItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            designerBarSubItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            designerBarSubItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            designerBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonDeveloperMode), new DevExpress.XtraBars.LinkPersistInfo(checkAndApplyTemplateModificationsToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(buttonShowLayoutFolder, true), new DevExpress.XtraBars.LinkPersistInfo(editArticleStylesToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(buttonExportBranch, true), new DevExpress.XtraBars.LinkPersistInfo(buttonExportArticleGroup), new DevExpress.XtraBars.LinkPersistInfo(buttonCopyLayoutIntoProject), new DevExpress.XtraBars.LinkPersistInfo(buttonCreateNewLayout), new DevExpress.XtraBars.LinkPersistInfo(buttonDeveloperDocumentation, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1) });
            designerBarSubItem.Name = "designerBarSubItem";
            designerBarSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            designerBarSubItem.GetItemData += designerBarSubItem_GetItemData;
            // 
            // buttonDeveloperMode
            // 
            resources.ApplyResources(buttonDeveloperMode, "buttonDeveloperMode");
            buttonDeveloperMode.Id = 173;
            buttonDeveloperMode.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D);
            buttonDeveloperMode.Name = "buttonDeveloperMode";
            buttonDeveloperMode.ItemClick += buttonDeveloperMode_ItemClick;
            // 
            // buttonShowLayoutFolder
            // 
            resources.ApplyResources(buttonShowLayoutFolder, "buttonShowLayoutFolder");
            buttonShowLayoutFolder.Id = 175;
            buttonShowLayoutFolder.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.L);
            buttonShowLayoutFolder.Name = "buttonShowLayoutFolder";
            buttonShowLayoutFolder.ItemClick += buttonShowLayoutFolder_ItemClick;
            // 
            // buttonExportArticleGroup
            // 
            resources.ApplyResources(buttonExportArticleGroup, "buttonExportArticleGroup");
            buttonExportArticleGroup.Id = 179;
            buttonExportArticleGroup.Name = "buttonExportArticleGroup";
            buttonExportArticleGroup.ItemClick += buttonExportArticleGroup_ItemClick;
            // 
            // buttonCopyLayoutIntoProject
            // 
            buttonCopyLayoutIntoProject.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(buttonCopyLayoutIntoProject, "buttonCopyLayoutIntoProject");
            buttonCopyLayoutIntoProject.Id = 177;
            buttonCopyLayoutIntoProject.Name = "buttonCopyLayoutIntoProject";
            buttonCopyLayoutIntoProject.ItemClick += buttonCopyLayoutIntoProject_ItemClick;
            // 
            // buttonCreateNewLayout
            // 
            resources.ApplyResources(buttonCreateNewLayout, "buttonCreateNewLayout");
            buttonCreateNewLayout.Id = 178;
            buttonCreateNewLayout.Name = "buttonCreateNewLayout";
            buttonCreateNewLayout.ItemClick += buttonCreateNewLayout_ItemClick;
            // 
            // buttonDeveloperDocumentation
            // 
            resources.ApplyResources(buttonDeveloperDocumentation, "buttonDeveloperDocumentation");
            buttonDeveloperDocumentation.Id = 176;
            buttonDeveloperDocumentation.Name = "buttonDeveloperDocumentation";
            buttonDeveloperDocumentation.ItemClick += buttonDeveloperDocumentation_ItemClick;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(barButtonItem1, "barButtonItem1");
            barButtonItem1.Id = 10;
            barButtonItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F12);
            barButtonItem1.Name = "barButtonItem1";
            barButtonItem1.ItemClick += barButtonItem1_ItemClick;
            // 
            // buttonShopConfiguration
            // 
            resources.ApplyResources(buttonShopConfiguration, "buttonShopConfiguration");
            buttonShopConfiguration.Id = 180;
            buttonShopConfiguration.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopConfiguration.ImageOptions.SvgImage");
            buttonShopConfiguration.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonShopConfiguration.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonShopConfiguration.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonShopConfiguration.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonShopConfiguration.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonShopConfiguration.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonShopConfiguration.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonShopConfiguration.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonShopConfiguration.Name = "buttonShopConfiguration";
            buttonShopConfiguration.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopConfiguration.ItemClick += buttonShopConfiguration_ItemClick;
            // 
            // buttonShopArticles
            // 
            resources.ApplyResources(buttonShopArticles, "buttonShopArticles");
            buttonShopArticles.Id = 182;
            buttonShopArticles.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopArticles.ImageOptions.SvgImage");
            buttonShopArticles.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D5);
            buttonShopArticles.Name = "buttonShopArticles";
            buttonShopArticles.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopArticles.ItemClick += buttonShopArticles_ItemClick;
            // 
            // buttonShopDiscounts
            // 
            resources.ApplyResources(buttonShopDiscounts, "buttonShopDiscounts");
            buttonShopDiscounts.Id = 184;
            buttonShopDiscounts.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopDiscounts.ImageOptions.SvgImage");
            buttonShopDiscounts.Name = "buttonShopDiscounts";
            buttonShopDiscounts.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopDiscounts.ItemClick += buttonShopDiscounts_ItemClick;
            // 
            // buttonShopTexts
            // 
            resources.ApplyResources(buttonShopTexts, "buttonShopTexts");
            buttonShopTexts.Id = 185;
            buttonShopTexts.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopTexts.ImageOptions.SvgImage");
            buttonShopTexts.Name = "buttonShopTexts";
            buttonShopTexts.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopTexts.ItemClick += buttonShopTexts_ItemClick;
            // 
            // buttonShopDashboard
            // 
            resources.ApplyResources(buttonShopDashboard, "buttonShopDashboard");
            buttonShopDashboard.Id = 187;
            buttonShopDashboard.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopDashboard.ImageOptions.SvgImage");
            buttonShopDashboard.Name = "buttonShopDashboard";
            buttonShopDashboard.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopDashboard.ItemClick += buttonShopDashboard_ItemClick;
            // 
            // buttonShopLegalEntities
            // 
            resources.ApplyResources(buttonShopLegalEntities, "buttonShopLegalEntities");
            buttonShopLegalEntities.Id = 188;
            buttonShopLegalEntities.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopLegalEntities.ImageOptions.SvgImage");
            buttonShopLegalEntities.Name = "buttonShopLegalEntities";
            buttonShopLegalEntities.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopLegalEntities.ItemClick += buttonShopLegalEntities_ItemClick;
            // 
            // buttonShopArticleAttributes
            // 
            resources.ApplyResources(buttonShopArticleAttributes, "buttonShopArticleAttributes");
            buttonShopArticleAttributes.Id = 189;
            buttonShopArticleAttributes.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopArticleAttributes.ImageOptions.SvgImage");
            buttonShopArticleAttributes.Name = "buttonShopArticleAttributes";
            buttonShopArticleAttributes.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopArticleAttributes.ItemClick += buttonShopArticleAttributes_ItemClick;
            // 
            // buttonShopExtended
            // 
            resources.ApplyResources(buttonShopExtended, "buttonShopExtended");
            buttonShopExtended.Id = 190;
            buttonShopExtended.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopExtended.ImageOptions.SvgImage");
            buttonShopExtended.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonShopExportExcel, true), new DevExpress.XtraBars.LinkPersistInfo(buttonShopExportFull) });
            buttonShopExtended.Name = "buttonShopExtended";
            buttonShopExtended.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopExtended.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // buttonShopExportExcel
            // 
            resources.ApplyResources(buttonShopExportExcel, "buttonShopExportExcel");
            buttonShopExportExcel.Id = 193;
            buttonShopExportExcel.Name = "buttonShopExportExcel";
            buttonShopExportExcel.ItemClick += buttonShopExportExcel_ItemClick;
            // 
            // buttonShopExportFull
            // 
            resources.ApplyResources(buttonShopExportFull, "buttonShopExportFull");
            buttonShopExportFull.Id = 194;
            buttonShopExportFull.Name = "buttonShopExportFull";
            buttonShopExportFull.ItemClick += buttonShopExportFull_ItemClick;
            // 
            // buttonShopValidate
            // 
            resources.ApplyResources(buttonShopValidate, "buttonShopValidate");
            buttonShopValidate.Id = 191;
            buttonShopValidate.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonShopValidate.ImageOptions.SvgImage");
            buttonShopValidate.Name = "buttonShopValidate";
            buttonShopValidate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonShopValidate.ItemClick += buttonShopValidate_ItemClick;
            // 
            // buttonRecycler
            // 
            resources.ApplyResources(buttonRecycler, "buttonRecycler");
            buttonRecycler.Id = 196;
            buttonRecycler.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonRecycler.ImageOptions.SvgImage");
            buttonRecycler.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R);
            buttonRecycler.Name = "buttonRecycler";
            buttonRecycler.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonRecycler.ItemClick += buttonRecycler_ItemClick;
            // 
            // buttonSnapshots
            // 
            resources.ApplyResources(buttonSnapshots, "buttonSnapshots");
            buttonSnapshots.Id = 17;
            buttonSnapshots.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonSnapshots.ImageOptions.SvgImage");
            buttonSnapshots.Name = "buttonSnapshots";
            buttonSnapshots.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonSnapshots.ItemClick += buttonSnapshots_ItemClick;
            // 
            // buttonEinfuehrung
            // 
            resources.ApplyResources(buttonEinfuehrung, "buttonEinfuehrung");
            buttonEinfuehrung.Id = 21;
            buttonEinfuehrung.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonEinfuehrung.ImageOptions.SvgImage");
            buttonEinfuehrung.Name = "buttonEinfuehrung";
            buttonEinfuehrung.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonEinfuehrung.ItemClick += buttonEinfuehrung_ItemClick;
            // 
            // buttonWireframe1
            // 
            resources.ApplyResources(buttonWireframe1, "buttonWireframe1");
            buttonWireframe1.Id = 22;
            buttonWireframe1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWireframe1.ImageOptions.SvgImage");
            buttonWireframe1.Name = "buttonWireframe1";
            buttonWireframe1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonWireframe1.ItemClick += buttonWireframe_ItemClick;
            // 
            // buttonWireframe2
            // 
            resources.ApplyResources(buttonWireframe2, "buttonWireframe2");
            buttonWireframe2.Id = 23;
            buttonWireframe2.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWireframe2.ImageOptions.SvgImage");
            buttonWireframe2.Name = "buttonWireframe2";
            buttonWireframe2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonWireframe2.ItemClick += buttonWireframe_ItemClick;
            // 
            // buttonWireframe3
            // 
            resources.ApplyResources(buttonWireframe3, "buttonWireframe3");
            buttonWireframe3.Id = 24;
            buttonWireframe3.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWireframe3.ImageOptions.SvgImage");
            buttonWireframe3.Name = "buttonWireframe3";
            buttonWireframe3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonWireframe3.ItemClick += buttonWireframe_ItemClick;
            // 
            // buttonWireframe4
            // 
            resources.ApplyResources(buttonWireframe4, "buttonWireframe4");
            buttonWireframe4.Id = 25;
            buttonWireframe4.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonWireframe4.ImageOptions.SvgImage");
            buttonWireframe4.Name = "buttonWireframe4";
            buttonWireframe4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonWireframe4.ItemClick += buttonWireframe_ItemClick;
            // 
            // websiteRibbonPage
            // 
            websiteRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup7, ribbonPageGroup1 });
            websiteRibbonPage.Name = "websiteRibbonPage";
            resources.ApplyResources(websiteRibbonPage, "websiteRibbonPage");
            // 
            // ribbonPageGroup7
            // 
            ribbonPageGroup7.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup7.ItemLinks.Add(buttonWebsites);
            ribbonPageGroup7.ItemLinks.Add(buttonEditLayout, true);
            ribbonPageGroup7.ItemLinks.Add(buttonConfigureProject);
            ribbonPageGroup7.ItemLinks.Add(openWebsitePreviewInBrowserToolStripMenuItem, true);
            ribbonPageGroup7.ItemLinks.Add(validateHyperlinksToolStripMenuItem);
            ribbonPageGroup7.ItemLinks.Add(buttonPublishMenu);
            ribbonPageGroup7.ItemLinks.Add(showLiveWebsiteToolStripMenuItem);
            ribbonPageGroup7.ItemLinks.Add(buttonWebsiteExtended, true);
            ribbonPageGroup7.Name = "ribbonPageGroup7";
            ribbonPageGroup7.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup1.ItemLinks.Add(buttonWireframe1);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            ribbonPageGroup1.Tag = "AlignRight";
            // 
            // shopRibbonPage
            // 
            shopRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup2, ribbonPageGroup8 });
            shopRibbonPage.Name = "shopRibbonPage";
            resources.ApplyResources(shopRibbonPage, "shopRibbonPage");
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup2.ItemLinks.Add(buttonShopDashboard);
            ribbonPageGroup2.ItemLinks.Add(buttonShopArticles, true);
            ribbonPageGroup2.ItemLinks.Add(buttonShopDiscounts, true);
            ribbonPageGroup2.ItemLinks.Add(buttonShopLegalEntities);
            ribbonPageGroup2.ItemLinks.Add(buttonShopConfiguration);
            ribbonPageGroup2.ItemLinks.Add(buttonShopTexts);
            ribbonPageGroup2.ItemLinks.Add(buttonShopArticleAttributes);
            ribbonPageGroup2.ItemLinks.Add(buttonShopValidate, true);
            ribbonPageGroup2.ItemLinks.Add(buttonShopExtended, true);
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            ribbonPageGroup2.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
            // ribbonPageGroup8
            // 
            ribbonPageGroup8.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup8.ItemLinks.Add(buttonWireframe2);
            ribbonPageGroup8.Name = "ribbonPageGroup8";
            ribbonPageGroup8.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            ribbonPageGroup8.Tag = "AlignRight";
            // 
            // extrasRibbonPage
            // 
            extrasRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup5, ribbonPageGroup9 });
            extrasRibbonPage.Name = "extrasRibbonPage";
            resources.ApplyResources(extrasRibbonPage, "extrasRibbonPage");
            // 
            // ribbonPageGroup5
            // 
            ribbonPageGroup5.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup5.ItemLinks.Add(refreshViewToolStripMenuItem);
            ribbonPageGroup5.ItemLinks.Add(buttonRecycler);
            ribbonPageGroup5.ItemLinks.Add(optionsToolStripMenuItem, true);
            ribbonPageGroup5.ItemLinks.Add(findToolStripMenuItem);
            ribbonPageGroup5.ItemLinks.Add(buttonSnapshots);
            ribbonPageGroup5.ItemLinks.Add(barSubItem2);
            ribbonPageGroup5.ItemLinks.Add(buttonPrint);
            ribbonPageGroup5.ItemLinks.Add(designerBarSubItem, true);
            ribbonPageGroup5.ItemLinks.Add(checkForUpdatesToolStripMenuItem);
            ribbonPageGroup5.ItemLinks.Add(licensingToolStripMenuItem);
            ribbonPageGroup5.Name = "ribbonPageGroup5";
            ribbonPageGroup5.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
            // ribbonPageGroup9
            // 
            ribbonPageGroup9.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup9.ItemLinks.Add(buttonWireframe3);
            ribbonPageGroup9.Name = "ribbonPageGroup9";
            ribbonPageGroup9.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            ribbonPageGroup9.Tag = "AlignRight";
            // 
            // supportRibbonPage
            // 
            supportRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup4, ribbonPageGroup3 });
            supportRibbonPage.Name = "supportRibbonPage";
            resources.ApplyResources(supportRibbonPage, "supportRibbonPage");
            // 
            // ribbonPageGroup4
            // 
            ribbonPageGroup4.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup4.ItemLinks.Add(buttonEinfuehrung);
            ribbonPageGroup4.ItemLinks.Add(helpTopicsToolStripMenuItem);
            ribbonPageGroup4.ItemLinks.Add(goToTheSupportForumToolStripMenuItem);
            ribbonPageGroup4.ItemLinks.Add(buttonSupport);
            ribbonPageGroup4.ItemLinks.Add(remoteSupportToolStripMenuItem, true);
            ribbonPageGroup4.ItemLinks.Add(infoToolStripMenuItem, true);
            ribbonPageGroup4.Name = "ribbonPageGroup4";
            ribbonPageGroup4.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup3.ItemLinks.Add(buttonWireframe4);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            ribbonPageGroup3.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            ribbonPageGroup3.Tag = "AlignRight";
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // repositoryItemImageEdit1
            // 
            resources.ApplyResources(repositoryItemImageEdit1, "repositoryItemImageEdit1");
            repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemImageEdit1.Buttons")) });
            repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // buttonSnapshotsMenu
            // 
            resources.ApplyResources(buttonSnapshotsMenu, "buttonSnapshotsMenu");
            buttonSnapshotsMenu.Id = 13;
            buttonSnapshotsMenu.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonSnapshotsMenu.ImageOptions.SvgImage");
            buttonSnapshotsMenu.Name = "buttonSnapshotsMenu";
            buttonSnapshotsMenu.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // popupMenu1
            // 
            popupMenu1.ItemLinks.Add(generateAndPublishWebsiteSimpleToolStripMenuItem3);
            popupMenu1.ItemLinks.Add(generateAndPublishWebsiteConfigurableToolStripMenuItem, true);
            popupMenu1.ItemLinks.Add(generateAndPublishWebsiteCompleteToolStripMenuItem);
            popupMenu1.Name = "popupMenu1";
            popupMenu1.Ribbon = ribbon;
            // 
            // popupMenu2
            // 
            popupMenu2.ItemLinks.Add(generateWebsiteButton);
            popupMenu2.ItemLinks.Add(generateWebsiteConfigurableToolStripMenuItem, true);
            popupMenu2.ItemLinks.Add(generateWebsiteCompleteToolStripMenuItem);
            popupMenu2.ItemLinks.Add(generatePageToolStripMenuItem, true);
            popupMenu2.Name = "popupMenu2";
            popupMenu2.Ribbon = ribbon;
            // 
            // popupMenu3
            // 
            popupMenu3.ItemLinks.Add(buttonEditLayout);
            popupMenu3.Name = "popupMenu3";
            popupMenu3.Ribbon = ribbon;
            // 
            // keepAliveTimer
            // 
            keepAliveTimer.Tick += keepAliveTimer_Tick;
            // 
            // loadingPanel
            // 
            resources.ApplyResources(loadingPanel, "loadingPanel");
            loadingPanel.Controls.Add(myLabelControl1);
            loadingPanel.Name = "loadingPanel";
            loadingPanel.TabStop = true;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = (System.Drawing.Font)resources.GetObject("myLabelControl1.Appearance.Font");
            myLabelControl1.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("myLabelControl1.Appearance.ForeColor");
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myLabelControl1.Appearance.Options.UseTextOptions = true;
            myLabelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(myLabelControl1, "myLabelControl1");
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Name = "myLabelControl1";
            // 
            // clientPanel
            // 
            clientPanel.BackColor = System.Drawing.Color.Transparent;
            clientPanel.Controls.Add(onePixelHorizontalSeparatorTop1);
            clientPanel.Controls.Add(mainFormMainSplitContainer);
            resources.ApplyResources(clientPanel, "clientPanel");
            clientPanel.Name = "clientPanel";
            // 
            // onePixelHorizontalSeparatorTop1
            // 
            resources.ApplyResources(onePixelHorizontalSeparatorTop1, "onePixelHorizontalSeparatorTop1");
            onePixelHorizontalSeparatorTop1.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            onePixelHorizontalSeparatorTop1.Name = "onePixelHorizontalSeparatorTop1";
            // 
            // formTopHorizontalLine
            // 
            resources.ApplyResources(formTopHorizontalLine, "formTopHorizontalLine");
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            // 
            // MainForm
            //
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("MainForm.Appearance.BackColor");
            Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("MainForm.Appearance.ForeColor");
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(loadingPanel);
            Controls.Add(clientPanel);
            Controls.Add(ribbon);
            Controls.Add(formTopHorizontalLine);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("MainForm.IconOptions.Icon");
            Name = "MainForm";
            FormClosing += mainForm_FormClosing;
            Load += mainForm_Load;
            Shown += mainForm_Shown;
            DragDrop += mainForm_DragDrop;
            DragEnter += mainForm_DragEnter;
            ((System.ComponentModel.ISupportInitialize)(mainFormMainSplitContainer.Panel1)).EndInit();
            mainFormMainSplitContainer.Panel1.ResumeLayout(false);
            mainFormMainSplitContainer.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(mainFormMainSplitContainer.Panel2)).EndInit();
            mainFormMainSplitContainer.Panel2.ResumeLayout(false);
            mainFormMainSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)mainFormMainSplitContainer).EndInit();
            mainFormMainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemMarqueeProgressBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemImageEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu2).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu3).EndInit();
            ((System.ComponentModel.ISupportInitialize)loadingPanel).EndInit();
            loadingPanel.ResumeLayout(false);
            clientPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
