namespace NorvoFen.Main.Shop.Articles {
    partial class ShopArticleImagesControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopArticleImagesControl));
            this.thumbnailListView = new NorvoFen.Main.Tools.ImagesListViewingForShop.CoreShopArticleImagesListControl();
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonDelete2 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonProperties = new DevExpress.XtraBars.BarButtonItem();
            this.buttonShowDetails = new DevExpress.XtraBars.BarCheckItem();
            this.buttonImageManagement = new DevExpress.XtraBars.BarButtonItem();
            this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.listViewPanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewPanel)).BeginInit();
            this.listViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // thumbnailListView
            // 
            this.thumbnailListView.AllowColumnClick = false;
            this.thumbnailListView.AllowDrag = true;
            this.thumbnailListView.AllowDrop = true;
            this.thumbnailListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.thumbnailListView.Colors = new Manina.Windows.Forms.ImageListViewColor(resources.GetString("thumbnailListView.Colors"));
            this.thumbnailListView.ColumnHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.thumbnailListView.DefaultImage = ((System.Drawing.Image)(resources.GetObject("thumbnailListView.DefaultImage")));
            this.thumbnailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnailListView.EmptyRatingImage = ((System.Drawing.Image)(resources.GetObject("thumbnailListView.EmptyRatingImage")));
            this.thumbnailListView.ErrorImage = ((System.Drawing.Image)(resources.GetObject("thumbnailListView.ErrorImage")));
            this.thumbnailListView.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.thumbnailListView.GroupHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.thumbnailListView.IsOnHoverMenu = false;
            this.thumbnailListView.Location = new System.Drawing.Point(1, 1);
            this.thumbnailListView.Name = "thumbnailListView";
            this.thumbnailListView.PersistentCacheDirectory = "";
            this.thumbnailListView.PersistentCacheSize = ((long)(100));
            this.thumbnailListView.RatingImage = ((System.Drawing.Image)(resources.GetObject("thumbnailListView.RatingImage")));
            this.thumbnailListView.SelectedArticle = null;
            this.thumbnailListView.ShellIconFallback = false;
            this.thumbnailListView.Size = new System.Drawing.Size(143, 216);
            this.thumbnailListView.TabIndex = 0;
            this.thumbnailListView.ThumbnailSize = new System.Drawing.Size(200, 150);
            this.thumbnailListView.DropFiles += new Manina.Windows.Forms.DropFilesEventHandler(this.thumbnailListView_DropFiles);
            this.thumbnailListView.ItemDoubleClick += new Manina.Windows.Forms.ItemDoubleClickEventHandler(this.thumbnailListView_ItemDoubleClick);
            this.thumbnailListView.SelectionChanged += new System.EventHandler(this.thumbnailListView_SelectionChanged);
            this.thumbnailListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.thumbnailListView_DragDrop);
            this.thumbnailListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.thumbnailListView_MouseClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonDelete2,
            this.buttonProperties,
            this.buttonShowDetails,
            this.buttonImageManagement});
            this.barManager.MaxItemId = 14;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(145, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 256);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(145, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 256);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(145, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 256);
            // 
            // buttonDelete2
            // 
            this.buttonDelete2.Caption = "Löschen";
            this.buttonDelete2.Id = 1;
            this.buttonDelete2.Name = "buttonDelete2";
            this.buttonDelete2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete2_ItemClick);
            // 
            // buttonProperties
            // 
            this.buttonProperties.Caption = "Eigenschaften";
            this.buttonProperties.Id = 11;
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonProperties_ItemClick);
            // 
            // buttonShowDetails
            // 
            this.buttonShowDetails.Caption = "Details";
            this.buttonShowDetails.Id = 12;
            this.buttonShowDetails.Name = "buttonShowDetails";
            this.buttonShowDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonShowDetails_ItemClick);
            // 
            // buttonImageManagement
            // 
            this.buttonImageManagement.Caption = "In Bilderverwaltung anzeigen";
            this.buttonImageManagement.Id = 13;
            this.buttonImageManagement.Name = "buttonImageManagement";
            this.buttonImageManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImageManagement_ItemClick);
            // 
            // contextPopupMenu
            // 
            this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete2),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImageManagement, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonShowDetails, true)});
            this.contextPopupMenu.Manager = this.barManager;
            this.contextPopupMenu.Name = "contextPopupMenu";
            // 
            // buttonNew2
            // 
            this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonNew2.Appearance.Options.UseFont = true;
            this.buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
            this.buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNew2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNew2.Location = new System.Drawing.Point(0, 0);
            this.buttonNew2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNew2.MinimumSize = new System.Drawing.Size(0, 26);
            this.buttonNew2.Name = "buttonNew2";
            this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
            this.buttonNew2.Size = new System.Drawing.Size(145, 26);
            this.buttonNew2.TabIndex = 0;
            this.buttonNew2.Text = "BILDER HINZUFÜGEN";
            this.buttonNew2.WantDrawFocusRectangle = true;
            this.buttonNew2.Click += new System.EventHandler(this.buttonNew2_Click);
            // 
            // listViewPanel
            // 
            this.listViewPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.myNormalTablePanel1.SetColumn(this.listViewPanel, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.listViewPanel, 2);
            this.listViewPanel.Controls.Add(this.thumbnailListView);
            this.listViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.listViewPanel.Location = new System.Drawing.Point(0, 38);
            this.listViewPanel.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.listViewPanel.Name = "listViewPanel";
            this.listViewPanel.Padding = new System.Windows.Forms.Padding(1);
            this.myNormalTablePanel1.SetRow(this.listViewPanel, 1);
            this.listViewPanel.Size = new System.Drawing.Size(145, 218);
            this.listViewPanel.TabIndex = 1;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 145F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
            this.myNormalTablePanel1.Controls.Add(this.listViewPanel);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(145, 256);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // ShopArticleImagesControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShopArticleImagesControl";
            this.Size = new System.Drawing.Size(145, 256);
            this.Load += new System.EventHandler(this.ShopArticleImagesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewPanel)).EndInit();
            this.listViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Tools.ImagesListViewingForShop.CoreShopArticleImagesListControl thumbnailListView;
        private ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonDelete2;
        private DevExpress.XtraBars.BarButtonItem buttonProperties;
        private DevExpress.XtraBars.BarCheckItem buttonShowDetails;
        private ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
        private ExtendedControls.Core.Skinning.CustomPanel.MyThinBorderPanel listViewPanel;
        private DevExpress.XtraBars.BarButtonItem buttonImageManagement;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
