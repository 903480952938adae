namespace NorvoFen.Main.Assets.Images.Main
{
    partial class AssetManagementImagesForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.MyRibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage startRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private DevExpress.XtraBars.BarButtonItem buttonExit;
        private DevExpress.XtraBars.BarButtonItem importToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem pasteFromClipboardToolStripButton;
        private DevExpress.XtraBars.BarButtonItem checkForOrphanedImagesToolStripMenuItem;
        private DevExpress.XtraBars.BarSubItem sortBarSubItem;
        private DevExpress.XtraBars.BarButtonItem orderByNameAscendingToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem orderByNameDescendingToolStripMenuItem;
        private AlbumTreeControl albumListView;
        private ImageListControl imageListView;
        private NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImagePreview.AssetManagementImagePreviewControl previewControl;
        private DevExpress.XtraBars.BarSubItem viewBarSubItem;
        private DevExpress.XtraBars.BarCheckItem thumbnailsDetailsBarItem;
        private DevExpress.XtraBars.BarCheckItem thumbnailsBarItem;
        private DevExpress.XtraBars.BarCheckItem listBarItem;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonRename;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonNew;
        private NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.OnePixelVerticalSeparatorRight onePixelVerticalSeparatorRight1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.BelowMainFormRibbonLineUserControl belowMainFormRibbonLineUserControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MyMainFormSplitContainerControl splitContainerControl1;
        private NorvoFen.ExtendedControls.Core.Specialized.General.HeaderBoxPanel headerBoxPanel1;
        private DevExpress.XtraBars.BarButtonItem buttonAddCategory;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;

        private const int IdealPreviewControlWidth = 672;

        private const int MinimalPreviewControlWidth = 367;

        private const int MinimalListViewControlWidth = 408;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetManagementImagesForm));
            albumListView = new AlbumTreeControl();
            imageListView = new ImageListControl();
            previewControl = new NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImagePreview.AssetManagementImagePreviewControl();
            ribbon = new NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.MyRibbonControl();
            buttonExit = new DevExpress.XtraBars.BarButtonItem();
            importToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            pasteFromClipboardToolStripButton = new DevExpress.XtraBars.BarButtonItem();
            checkForOrphanedImagesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            sortBarSubItem = new DevExpress.XtraBars.BarSubItem();
            orderByNameAscendingToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            orderByNameDescendingToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            viewBarSubItem = new DevExpress.XtraBars.BarSubItem();
            thumbnailsBarItem = new DevExpress.XtraBars.BarCheckItem();
            thumbnailsDetailsBarItem = new DevExpress.XtraBars.BarCheckItem();
            listBarItem = new DevExpress.XtraBars.BarCheckItem();
            buttonAddCategory = new DevExpress.XtraBars.BarButtonItem();
            startRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            buttonRename = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            onePixelVerticalSeparatorRight1 = new NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.OnePixelVerticalSeparatorRight();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            belowMainFormRibbonLineUserControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.BelowMainFormRibbonLineUserControl();
            splitContainerControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MyMainFormSplitContainerControl();
            headerBoxPanel1 = new NorvoFen.ExtendedControls.Core.Specialized.General.HeaderBoxPanel();
            tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).BeginInit();
            splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).BeginInit();
            splitContainerControl1.Panel2.SuspendLayout();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // albumListView
            // 
            albumListView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            albumListView.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            albumListView.Appearance.Options.UseFont = true;
            albumListView.Appearance.Options.UseForeColor = true;
            albumListView.AutoScrollPositionX = 0;
            albumListView.AutoScrollPositionY = 0;
            albumListView.Dock = System.Windows.Forms.DockStyle.Fill;
            albumListView.Location = new System.Drawing.Point(0, 62);
            albumListView.Name = "albumListView";
            albumListView.Size = new System.Drawing.Size(240, 292);
            albumListView.TabIndex = 0;
            albumListView.SelectedAlbumChanged += albumListView_SelectedAlbumChanged;
            albumListView.NeedReloadFilesList += albumListView_NeedReloadFilesList;
            albumListView.NeedFocusImageList += albumListView_NeedFocusImageList;
            albumListView.NeedSelectImageInList += albumListView_NeedSelectImageInList;
            // 
            // imageListView
            // 
            imageListView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            imageListView.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            imageListView.Appearance.Options.UseFont = true;
            imageListView.Appearance.Options.UseForeColor = true;
            imageListView.AutoScrollPositionX = 0;
            imageListView.AutoScrollPositionY = 0;
            imageListView.Dock = System.Windows.Forms.DockStyle.Fill;
            imageListView.Location = new System.Drawing.Point(0, 0);
            imageListView.Name = "imageListView";
            imageListView.Size = new System.Drawing.Size(267, 354);
            imageListView.TabIndex = 0;
            imageListView.SelectedImageChanged += imageListView_SelectedImageChanged;
            imageListView.NeedUpdatePreview += imageListView_NeedUpdatePreview;
            imageListView.NeedPerformImport += imageListView_NeedPerformImport;
            imageListView.NeedCanImport += imageListView_NeedCanImport;
            // 
            // previewControl
            // 
            previewControl.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            previewControl.Dock = System.Windows.Forms.DockStyle.Right;
            previewControl.Location = new System.Drawing.Point(267, 0);
            previewControl.Name = "previewControl";
            previewControl.Padding = new System.Windows.Forms.Padding(16);
            previewControl.Size = new System.Drawing.Size(367, 354);
            previewControl.TabIndex = 0;
            previewControl.TabStop = false;
            // 
            // ribbon
            // 
            ribbon.AllowMinimizeRibbon = false;
            ribbon.ApplicationButtonText = null;
            // 
            // 
            // 
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, buttonExit, importToolStripMenuItem, pasteFromClipboardToolStripButton, checkForOrphanedImagesToolStripMenuItem, sortBarSubItem, orderByNameAscendingToolStripMenuItem, orderByNameDescendingToolStripMenuItem, viewBarSubItem, thumbnailsBarItem, thumbnailsDetailsBarItem, listBarItem, buttonAddCategory, ribbon.SearchEditItem });
            ribbon.Location = new System.Drawing.Point(0, 1);
            ribbon.MaxItemId = 83;
            ribbon.Name = "ribbon";
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { startRibbonPage });
            ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbon.Size = new System.Drawing.Size(884, 126);
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // buttonExit
            // 
            buttonExit.Caption = "SCHLIESSEN";
            buttonExit.Description = "Schließt dieses Fenster";
            buttonExit.Id = 0;
            buttonExit.Name = "buttonExit";
            buttonExit.ItemClick += buttonExit_ItemClick;
            // 
            // importToolStripMenuItem
            // 
            importToolStripMenuItem.Caption = "Importieren";
            importToolStripMenuItem.Id = 1;
            importToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("importToolStripMenuItem.ImageOptions.SvgImage");
            importToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            importToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            importToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            importToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            importToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            importToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            importToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            importToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            importToolStripMenuItem.Name = "importToolStripMenuItem";
            importToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            importToolStripMenuItem.ItemClick += importToolStripMenuItem_ItemClick;
            // 
            // pasteFromClipboardToolStripButton
            // 
            pasteFromClipboardToolStripButton.Caption = "Aus Zwischenablage";
            pasteFromClipboardToolStripButton.Id = 2;
            pasteFromClipboardToolStripButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("pasteFromClipboardToolStripButton.ImageOptions.SvgImage");
            pasteFromClipboardToolStripButton.ItemAppearance.Disabled.Options.UseTextOptions = true;
            pasteFromClipboardToolStripButton.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pasteFromClipboardToolStripButton.ItemAppearance.Hovered.Options.UseTextOptions = true;
            pasteFromClipboardToolStripButton.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pasteFromClipboardToolStripButton.ItemAppearance.Normal.Options.UseTextOptions = true;
            pasteFromClipboardToolStripButton.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pasteFromClipboardToolStripButton.ItemAppearance.Pressed.Options.UseTextOptions = true;
            pasteFromClipboardToolStripButton.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            pasteFromClipboardToolStripButton.Name = "pasteFromClipboardToolStripButton";
            pasteFromClipboardToolStripButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            pasteFromClipboardToolStripButton.ItemClick += pasteFromClipboardToolStripButton_ItemClick;
            // 
            // checkForOrphanedImagesToolStripMenuItem
            // 
            checkForOrphanedImagesToolStripMenuItem.Caption = "Nicht verwendete Bilder";
            checkForOrphanedImagesToolStripMenuItem.Id = 23;
            checkForOrphanedImagesToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("checkForOrphanedImagesToolStripMenuItem.ImageOptions.SvgImage");
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            checkForOrphanedImagesToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkForOrphanedImagesToolStripMenuItem.Name = "checkForOrphanedImagesToolStripMenuItem";
            checkForOrphanedImagesToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            checkForOrphanedImagesToolStripMenuItem.ItemClick += checkForOrphanedImagesToolStripMenuItem_ItemClick;
            // 
            // sortBarSubItem
            // 
            sortBarSubItem.Caption = "Sortieren";
            sortBarSubItem.Id = 46;
            sortBarSubItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("sortBarSubItem.ImageOptions.SvgImage");
            sortBarSubItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            sortBarSubItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sortBarSubItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            sortBarSubItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sortBarSubItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            sortBarSubItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sortBarSubItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            sortBarSubItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sortBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(orderByNameAscendingToolStripMenuItem), new DevExpress.XtraBars.LinkPersistInfo(orderByNameDescendingToolStripMenuItem) });
            sortBarSubItem.Name = "sortBarSubItem";
            sortBarSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // orderByNameAscendingToolStripMenuItem
            // 
            orderByNameAscendingToolStripMenuItem.Caption = "Nach Name aufsteigend sortieren";
            orderByNameAscendingToolStripMenuItem.Id = 47;
            orderByNameAscendingToolStripMenuItem.Name = "orderByNameAscendingToolStripMenuItem";
            orderByNameAscendingToolStripMenuItem.ItemClick += orderByNameAscendingToolStripMenuItem_ItemClick;
            // 
            // orderByNameDescendingToolStripMenuItem
            // 
            orderByNameDescendingToolStripMenuItem.Caption = "Nach Name absteigend sortieren";
            orderByNameDescendingToolStripMenuItem.Id = 48;
            orderByNameDescendingToolStripMenuItem.Name = "orderByNameDescendingToolStripMenuItem";
            orderByNameDescendingToolStripMenuItem.ItemClick += orderByNameDescendingToolStripMenuItem_ItemClick;
            // 
            // viewBarSubItem
            // 
            viewBarSubItem.Caption = "Ansicht";
            viewBarSubItem.Id = 59;
            viewBarSubItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("viewBarSubItem.ImageOptions.SvgImage");
            viewBarSubItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            viewBarSubItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            viewBarSubItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            viewBarSubItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            viewBarSubItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            viewBarSubItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            viewBarSubItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            viewBarSubItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            viewBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(thumbnailsBarItem), new DevExpress.XtraBars.LinkPersistInfo(thumbnailsDetailsBarItem), new DevExpress.XtraBars.LinkPersistInfo(listBarItem, true) });
            viewBarSubItem.Name = "viewBarSubItem";
            viewBarSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            viewBarSubItem.Popup += viewBarSubItem_Popup;
            // 
            // thumbnailsBarItem
            // 
            thumbnailsBarItem.Caption = "Miniaturansicht";
            thumbnailsBarItem.Id = 65;
            thumbnailsBarItem.Name = "thumbnailsBarItem";
            thumbnailsBarItem.CheckedChanged += thumbnailsBarItem_CheckedChanged;
            // 
            // thumbnailsDetailsBarItem
            // 
            thumbnailsDetailsBarItem.Caption = "Miniaturansicht mit Details";
            thumbnailsDetailsBarItem.Id = 68;
            thumbnailsDetailsBarItem.Name = "thumbnailsDetailsBarItem";
            thumbnailsDetailsBarItem.CheckedChanged += thumbnailsDetailsBarItem_CheckedChanged;
            // 
            // listBarItem
            // 
            listBarItem.Caption = "Liste";
            listBarItem.Id = 72;
            listBarItem.Name = "listBarItem";
            listBarItem.CheckedChanged += listBarItem_CheckedChanged;
            // 
            // buttonAddCategory
            // 
            buttonAddCategory.Caption = "Neues Album";
            buttonAddCategory.Id = 82;
            buttonAddCategory.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonAddCategory.ImageOptions.SvgImage");
            buttonAddCategory.ItemAppearance.Disabled.Options.UseTextOptions = true;
            buttonAddCategory.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonAddCategory.ItemAppearance.Hovered.Options.UseTextOptions = true;
            buttonAddCategory.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonAddCategory.ItemAppearance.Normal.Options.UseTextOptions = true;
            buttonAddCategory.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonAddCategory.ItemAppearance.Pressed.Options.UseTextOptions = true;
            buttonAddCategory.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            buttonAddCategory.Name = "buttonAddCategory";
            buttonAddCategory.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            buttonAddCategory.ItemClick += buttonAddCategory_ItemClick;
            // 
            // startRibbonPage
            // 
            startRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
            startRibbonPage.Name = "startRibbonPage";
            startRibbonPage.Text = "Bild";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup1.ItemLinks.Add(buttonAddCategory);
            ribbonPageGroup1.ItemLinks.Add(importToolStripMenuItem, true);
            ribbonPageGroup1.ItemLinks.Add(pasteFromClipboardToolStripButton);
            ribbonPageGroup1.ItemLinks.Add(sortBarSubItem, true);
            ribbonPageGroup1.ItemLinks.Add(checkForOrphanedImagesToolStripMenuItem, true);
            ribbonPageGroup1.ItemLinks.Add(viewBarSubItem, true);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetColumn(buttonOK, 4);
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOK.Location = new System.Drawing.Point(761, 0);
            buttonOK.Margin = new System.Windows.Forms.Padding(0);
            buttonOK.Name = "buttonOK";
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetRow(buttonOK, 0);
            buttonOK.Size = new System.Drawing.Size(93, 26);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "SCHLIESSEN";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formBottomPanel1.Location = new System.Drawing.Point(0, 482);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(884, 44);
            formBottomPanel1.TabIndex = 11;
            // 
            // buttonDelete
            // 
            buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonDelete.Appearance.Options.UseFont = true;
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetColumn(buttonDelete, 2);
            buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonDelete.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonDelete.ImageOptions.SvgImage");
            buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonDelete.Location = new System.Drawing.Point(62, 0);
            buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonDelete.Name = "buttonDelete";
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetRow(buttonDelete, 0);
            buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonDelete.Size = new System.Drawing.Size(26, 26);
            buttonDelete.TabIndex = 7;
            buttonDelete.TabStop = false;
            buttonDelete.ToolTip = "Album löschen";
            buttonDelete.Visible = false;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // buttonRename
            // 
            buttonRename.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonRename.Appearance.Options.UseFont = true;
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetColumn(buttonRename, 1);
            buttonRename.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonRename.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonRename.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonRename.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonRename.ImageOptions.SvgImage");
            buttonRename.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonRename.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonRename.Location = new System.Drawing.Point(31, 0);
            buttonRename.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonRename.Name = "buttonRename";
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetRow(buttonRename, 0);
            buttonRename.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonRename.Size = new System.Drawing.Size(26, 26);
            buttonRename.TabIndex = 8;
            buttonRename.TabStop = false;
            buttonRename.ToolTip = "Album umbenennen";
            buttonRename.Visible = false;
            buttonRename.Click += buttonRename_Click;
            // 
            // buttonNew
            // 
            buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonNew.Appearance.Options.UseFont = true;
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetColumn(buttonNew, 0);
            buttonNew.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonNew.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonNew.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonNew.ImageOptions.SvgImage");
            buttonNew.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonNew.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonNew.Location = new System.Drawing.Point(0, 0);
            buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonNew.Name = "buttonNew";
            ((DevExpress.Utils.Layout.TablePanel)tablePanel2).SetRow(buttonNew, 0);
            buttonNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonNew.Size = new System.Drawing.Size(26, 26);
            buttonNew.TabIndex = 6;
            buttonNew.TabStop = false;
            buttonNew.ToolTip = "Neues Album";
            buttonNew.Visible = false;
            buttonNew.Click += buttonNew_Click;
            // 
            // onePixelVerticalSeparatorRight1
            // 
            onePixelVerticalSeparatorRight1.Dock = System.Windows.Forms.DockStyle.Right;
            onePixelVerticalSeparatorRight1.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            onePixelVerticalSeparatorRight1.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            onePixelVerticalSeparatorRight1.Location = new System.Drawing.Point(266, 0);
            onePixelVerticalSeparatorRight1.Name = "onePixelVerticalSeparatorRight1";
            onePixelVerticalSeparatorRight1.Size = new System.Drawing.Size(1, 354);
            onePixelVerticalSeparatorRight1.TabIndex = 13;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(884, 1);
            formTopHorizontalLine.TabIndex = 15;
            // 
            // belowMainFormRibbonLineUserControl1
            // 
            belowMainFormRibbonLineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            belowMainFormRibbonLineUserControl1.Location = new System.Drawing.Point(0, 127);
            belowMainFormRibbonLineUserControl1.Name = "belowMainFormRibbonLineUserControl1";
            belowMainFormRibbonLineUserControl1.Size = new System.Drawing.Size(884, 1);
            belowMainFormRibbonLineUserControl1.TabIndex = 16;
            belowMainFormRibbonLineUserControl1.Text = "belowMainFormRibbonLineUserControl1";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerControl1.Location = new System.Drawing.Point(0, 128);
            splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            splitContainerControl1.Panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            splitContainerControl1.Panel1.Appearance.Options.UseBackColor = true;
            splitContainerControl1.Panel1.Controls.Add(albumListView);
            splitContainerControl1.Panel1.Controls.Add(headerBoxPanel1);
            splitContainerControl1.Panel1.MinSize = 240;
            splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            splitContainerControl1.Panel2.Appearance.BackColor = System.Drawing.Color.FromArgb(211, 212, 215);
            splitContainerControl1.Panel2.Appearance.Options.UseBackColor = true;
            splitContainerControl1.Panel2.Controls.Add(onePixelVerticalSeparatorRight1);
            splitContainerControl1.Panel2.Controls.Add(imageListView);
            splitContainerControl1.Panel2.Controls.Add(previewControl);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(884, 354);
            splitContainerControl1.SplitterPosition = 240;
            splitContainerControl1.TabIndex = 18;
            splitContainerControl1.Text = "splitContainerControl1";
            // 
            // headerBoxPanel1
            // 
            headerBoxPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            headerBoxPanel1.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            headerBoxPanel1.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            headerBoxPanel1.Location = new System.Drawing.Point(0, 0);
            headerBoxPanel1.Name = "headerBoxPanel1";
            headerBoxPanel1.Size = new System.Drawing.Size(240, 62);
            headerBoxPanel1.TabIndex = 1;
            headerBoxPanel1.Text = "Alben und Bilder";
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonNew);
            tablePanel2.Controls.Add(buttonOK);
            tablePanel2.Controls.Add(buttonDelete);
            tablePanel2.Controls.Add(buttonRename);
            tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new System.Drawing.Size(854, 26);
            tablePanel2.TabIndex = 0;
            // 
            // AssetManagementImagesForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonOK;
            ClientSize = new System.Drawing.Size(884, 526);
            Controls.Add(splitContainerControl1);
            Controls.Add(belowMainFormRibbonLineUserControl1);
            Controls.Add(ribbon);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(770, 530);
            Name = "AssetManagementImagesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Bilder verwalten";
            FormClosing += AssetManagementImagesFormNew_FormClosing;
            Load += AssetManagementImagesFormNew_Load;
            Shown += AssetManagementImagesFormNew_Shown;
            ((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel1).EndInit();
            splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1.Panel2).EndInit();
            splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
