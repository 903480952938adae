namespace NorvoFen.Main.Assets.Files.Main
{
    partial class FileAssetCategoriesControl
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorvoFen.Main.Assets.Files.Main.FileAssetCategoriesControl));
            this.categoriesTreeView = new NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.MyMainFormTreeList(this.components);
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeImageList = new DevExpress.Utils.SvgImageCollection(this.components);
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonNew = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRename = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.categoriesTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // categoriesTreeView
            // 
            this.categoriesTreeView.AutoCheckChilds = false;
            this.categoriesTreeView.AutoCheckParents = false;
            this.categoriesTreeView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.categoriesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesTreeView.EnableNavigationList = false;
            this.categoriesTreeView.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.categoriesTreeView.LeftPadding = 0;
            this.categoriesTreeView.Location = new System.Drawing.Point(0, 0);
            this.categoriesTreeView.Name = "categoriesTreeView";
            this.categoriesTreeView.NoItemsMessage = "Keine Elemente";
            this.categoriesTreeView.OptionsBehavior.AllowExpandOnDblClick = false;
            this.categoriesTreeView.OptionsBehavior.Editable = false;
            this.categoriesTreeView.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.categoriesTreeView.OptionsFind.AllowIncrementalSearch = true;
            this.categoriesTreeView.SelectImageList = this.treeImageList;
            this.categoriesTreeView.ShowNoItemsMessage = false;
            this.categoriesTreeView.Size = new System.Drawing.Size(150, 150);
            this.categoriesTreeView.TabIndex = 1;
            this.categoriesTreeView.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.categoriesTreeView_BeforeCollapse);
            this.categoriesTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.categoriesTreeView_FocusedNodeChanged);
            this.categoriesTreeView.SelectionChanged += categoriesTreeView_AfterSelect;
            this.categoriesTreeView.DoubleClick += categoriesTreeView_DoubleClick;
            this.categoriesTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CorePageTreeControlNew_MouseUp);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 33;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 92;
            // 
            // treeImageList
            // 
            this.treeImageList.Add("category", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("treeImageList.category"))));
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonNew,
            this.buttonRename,
            this.buttonDelete});
            this.barManager.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
            // 
            // buttonNew
            // 
            this.buttonNew.Caption = "Neu";
            this.buttonNew.Id = 0;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNew_Click);
            // 
            // buttonRename
            // 
            this.buttonRename.Caption = "Umbenennen";
            this.buttonRename.Id = 1;
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRename_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Caption = "Löschen";
            this.buttonDelete.Id = 2;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_Click);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete, true)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // FileAssetCategoriesControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.categoriesTreeView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FileAssetCategoriesControl";
            ((System.ComponentModel.ISupportInitialize)(this.categoriesTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.MyMainFormTreeList categoriesTreeView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonNew;
        private DevExpress.XtraBars.BarButtonItem buttonRename;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu;
        private DevExpress.Utils.SvgImageCollection treeImageList;
    }
}
