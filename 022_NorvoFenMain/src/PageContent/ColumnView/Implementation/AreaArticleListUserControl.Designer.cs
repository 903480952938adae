namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    partial class AreaArticleListUserControl
    {
        private System.ComponentModel.IContainer components;
        private NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList.CoreAreaArticleListControlNew treeView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu noItemPopupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonProperties;
        private DevExpress.XtraBars.BarButtonItem buttonNewArticle;
        private DevExpress.XtraBars.BarButtonItem buttonCut;
        private DevExpress.XtraBars.BarButtonItem buttonCopy;
        private DevExpress.XtraBars.BarButtonItem buttonPaste;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
        private DevExpress.XtraBars.BarButtonItem buttonArticleCopyUrl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu hasItemPopupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonCollapseAll;
        private DevExpress.XtraBars.BarButtonItem buttonExpandAll;
        private DevExpress.XtraBars.BarButtonItem buttonCollapseAll2;
        private DevExpress.XtraBars.BarButtonItem buttonExpandAll2;
        private NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomListHeaderNew.MyMainFormCustomListHeaderControl headerControl;
        private DevExpress.XtraBars.BarSubItem buttonMore2;
        private DevExpress.XtraBars.BarButtonItem buttonPasteLink;
        private DevExpress.XtraBars.BarButtonItem buttonSymlinks;
        private DevExpress.XtraBars.BarButtonItem buttonSymlinkShowOriginal;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaArticleListUserControl));
            this.treeView = new NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList.CoreAreaArticleListControlNew();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonProperties = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNewArticle = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCut = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCopy = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPaste = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
            this.buttonArticleCopyUrl = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCollapseAll2 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExpandAll2 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonMore2 = new DevExpress.XtraBars.BarSubItem();
            this.buttonSymlinks = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPasteLink = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSymlinkShowOriginal = new DevExpress.XtraBars.BarButtonItem();
            this.noItemPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.hasItemPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.headerControl = new NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomListHeaderNew.MyMainFormCustomListHeaderControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noItemPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasItemPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.AutoCheckChilds = false;
            this.treeView.AutoCheckParents = false;
            this.treeView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.EnableNavigationList = false;
            this.treeView.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.treeView.IsRssEnabled = false;
            this.treeView.LeftPadding = 0;
            this.treeView.Location = new System.Drawing.Point(0, 32);
            this.treeView.Name = "treeView";
            this.treeView.NoItemsMessage = "Keine Elemente";
            this.treeView.ShowNoItemsMessage = true;
            this.treeView.Size = new System.Drawing.Size(254, 203);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.EventHandler(this.treeView_AfterSelect);
            this.treeView.DoubleClick += new System.EventHandler(this.listViewControl_DoubleClick);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewControl_KeyDown);
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewControl_MouseUp);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonProperties,
            this.buttonNewArticle,
            this.buttonCut,
            this.buttonCopy,
            this.buttonPaste,
            this.buttonDelete,
            this.buttonSetActiveInactive,
            this.buttonArticleCopyUrl,
            this.buttonCollapseAll,
            this.buttonExpandAll,
            this.buttonCollapseAll2,
            this.buttonExpandAll2,
            this.buttonMore2,
            this.buttonPasteLink,
            this.buttonSymlinks,
            this.buttonSymlinkShowOriginal});
            this.barManager.MaxItemId = 45;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(254, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 235);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(254, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 235);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(254, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 235);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Caption = "Bearbeiten";
            this.buttonProperties.Id = 5;
            this.buttonProperties.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonProperties.ImageOptions.SvgImage")));
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonProperties_ItemClick);
            // 
            // buttonNewArticle
            // 
            this.buttonNewArticle.Caption = "Neuer Artikel";
            this.buttonNewArticle.Id = 6;
            this.buttonNewArticle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNewArticle.ImageOptions.SvgImage")));
            this.buttonNewArticle.Name = "buttonNewArticle";
            this.buttonNewArticle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewArticle_ItemClick);
            // 
            // buttonCut
            // 
            this.buttonCut.Caption = "Ausschneiden";
            this.buttonCut.Id = 7;
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCut_ItemClick);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Caption = "Kopieren";
            this.buttonCopy.Id = 8;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCopy_ItemClick);
            // 
            // buttonPaste
            // 
            this.buttonPaste.Caption = "Einfügen";
            this.buttonPaste.Id = 9;
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPaste_ItemClick);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Caption = "Löschen";
            this.buttonDelete.Id = 10;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_ItemClick);
            // 
            // buttonSetActiveInactive
            // 
            this.buttonSetActiveInactive.Caption = "Ein-/ausblenden";
            this.buttonSetActiveInactive.Id = 11;
            this.buttonSetActiveInactive.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSetActiveInactive.ImageOptions.SvgImage")));
            this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
            this.buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
            // 
            // buttonArticleCopyUrl
            // 
            this.buttonArticleCopyUrl.Caption = "URL kopieren";
            this.buttonArticleCopyUrl.Id = 15;
            this.buttonArticleCopyUrl.Name = "buttonArticleCopyUrl";
            this.buttonArticleCopyUrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonArticleCopyUrl_ItemClick);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.Caption = "Alles zuklappen";
            this.buttonCollapseAll.Id = 37;
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCollapseAll_ItemClick);
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.Caption = "Alles aufklappen";
            this.buttonExpandAll.Id = 38;
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExpandAll_ItemClick);
            // 
            // buttonCollapseAll2
            // 
            this.buttonCollapseAll2.Caption = "Alles zuklappen";
            this.buttonCollapseAll2.Id = 39;
            this.buttonCollapseAll2.Name = "buttonCollapseAll2";
            this.buttonCollapseAll2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCollapseAll_ItemClick);
            // 
            // buttonExpandAll2
            // 
            this.buttonExpandAll2.Caption = "Alles aufklappen";
            this.buttonExpandAll2.Id = 40;
            this.buttonExpandAll2.Name = "buttonExpandAll2";
            this.buttonExpandAll2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExpandAll_ItemClick);
            // 
            // buttonMore2
            // 
            this.buttonMore2.Caption = "Mehr";
            this.buttonMore2.Id = 41;
            this.buttonMore2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSymlinks),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPasteLink),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSymlinkShowOriginal)});
            this.buttonMore2.Name = "buttonMore2";
            // 
            // buttonSymlinks
            // 
            this.buttonSymlinks.Caption = "Verknüpfungen";
            this.buttonSymlinks.Id = 43;
            this.buttonSymlinks.Name = "buttonSymlinks";
            this.buttonSymlinks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonSymlinks_ItemClick);
            // 
            // buttonPasteLink
            // 
            this.buttonPasteLink.Caption = "Verknüpfung einfügen";
            this.buttonPasteLink.Id = 42;
            this.buttonPasteLink.Name = "buttonPasteLink";
            this.buttonPasteLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPasteLink_ItemClick);
            // 
            // buttonSymlinkShowOriginal
            // 
            this.buttonSymlinkShowOriginal.Caption = "Original anzeigen";
            this.buttonSymlinkShowOriginal.Id = 44;
            this.buttonSymlinkShowOriginal.Name = "buttonSymlinkShowOriginal";
            this.buttonSymlinkShowOriginal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonSymlinkShowOriginal_ItemClick);
            // 
            // noItemPopupMenu
            // 
            this.noItemPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPaste, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCollapseAll2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonExpandAll2),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonMore2, true)});
            this.noItemPopupMenu.Manager = this.barManager;
            this.noItemPopupMenu.Name = "noItemPopupMenu";
            this.noItemPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.noItemPopupMenu_BeforePopup);
            // 
            // hasItemPopupMenu
            // 
            this.hasItemPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSetActiveInactive, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCollapseAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonExpandAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonMore2, true)});
            this.hasItemPopupMenu.Manager = this.barManager;
            this.hasItemPopupMenu.Name = "hasItemPopupMenu";
            this.hasItemPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.hasItemPopupMenu_BeforePopup);
            // 
            // headerControl
            // 
            this.headerControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl.Location = new System.Drawing.Point(0, 0);
            this.headerControl.MaximumSize = new System.Drawing.Size(16384, 32);
            this.headerControl.MinimumSize = new System.Drawing.Size(20, 32);
            this.headerControl.Name = "headerControl";
            this.headerControl.Size = new System.Drawing.Size(254, 32);
            this.headerControl.TabIndex = 8;
            this.headerControl.Text = "<>";
            // 
            // AreaArticleListUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.headerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AreaArticleListUserControl";
            this.Size = new System.Drawing.Size(254, 235);
            this.Load += new System.EventHandler(this.PageItemListUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noItemPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hasItemPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
