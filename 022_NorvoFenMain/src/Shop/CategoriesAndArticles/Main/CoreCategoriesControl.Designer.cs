using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main
{
	partial class CoreCategoriesControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Bereinigung nach Verwendung abschließen.
		/// </summary>
		/// <param name="disposing">True, Wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)

		{
			if (disposing && (components != null))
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreCategoriesControl));
			categoriesTreeList = new MyMainFormTreeList(components);
			nameTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			filterSearchStringColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			buttonNewChildCategory = new DevExpress.XtraBars.BarButtonItem();
			buttonEdit = new DevExpress.XtraBars.BarButtonItem();
			buttonDelete = new DevExpress.XtraBars.BarButtonItem();
			buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
			barManager = new MyBarManager(components);
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			buttonSortArticles = new DevExpress.XtraBars.BarSubItem();
			buttonSortArticlesByNameAsc = new DevExpress.XtraBars.BarButtonItem();
			buttonSortArticlesByNameDesc = new DevExpress.XtraBars.BarButtonItem();
			buttonSortArticlesByNoAsc = new DevExpress.XtraBars.BarButtonItem();
			buttonSortArticlesByNoDesc = new DevExpress.XtraBars.BarButtonItem();
			buttonSortArticlesByPriceAsc = new DevExpress.XtraBars.BarButtonItem();
			buttonSortArticlesByPriceDesc = new DevExpress.XtraBars.BarButtonItem();
			popupMenu = new MyPopupMenu(components);
			treeImageCollection = new DevExpress.Utils.SvgImageCollection(components);
			((System.ComponentModel.ISupportInitialize)categoriesTreeList).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
			((System.ComponentModel.ISupportInitialize)treeImageCollection).BeginInit();
			SuspendLayout();
			this.categoriesTreeList.AutoCheckChilds = false;
			this.categoriesTreeList.AutoCheckParents = false;
			this.categoriesTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { nameTreeListColumn, filterSearchStringColumn });
			this.categoriesTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.categoriesTreeList.EnableNavigationList = false;
			this.categoriesTreeList.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.categoriesTreeList.LeftPadding = 0;
			this.categoriesTreeList.Location = new System.Drawing.Point(0, 0);
			this.categoriesTreeList.Name = "categoriesTreeList";
			this.categoriesTreeList.NoItemsMessage = "Keine Elemente";
			this.categoriesTreeList.OptionsBehavior.AllowExpandOnDblClick = false;
			this.categoriesTreeList.OptionsBehavior.Editable = false;
			this.categoriesTreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
			this.categoriesTreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
			this.categoriesTreeList.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Advanced;
			this.categoriesTreeList.OptionsFind.AllowIncrementalSearch = true;
			this.categoriesTreeList.SelectImageList = treeImageCollection;
			this.categoriesTreeList.ShowNoItemsMessage = false;
			this.categoriesTreeList.Size = new System.Drawing.Size(366, 330);
			this.categoriesTreeList.TabIndex = 1;
			this.categoriesTreeList.WantShowHoverMenuIcon += categoriesTreeList_WantShowHoverMenuIcon;
			this.categoriesTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.categoriesTreeList_GetSelectImage);
			this.categoriesTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.categoriesTreeList_FocusedNodeChanged);
			this.categoriesTreeList.SelectionChanged += new System.EventHandler(this.categoriesTreeList_SelectionChanged);
			this.categoriesTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.categoriesTreeList_DragDrop);
			this.categoriesTreeList.DragEnter += new System.Windows.Forms.DragEventHandler(this.categoriesTreeList_DragEnter);
			this.categoriesTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.categoriesTreeList_DragOver);
			this.categoriesTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CoreCategoriesControl_MouseUp);
			nameTreeListColumn.Caption = "Kategorie";
			nameTreeListColumn.FieldName = "Name";
			nameTreeListColumn.MinWidth = 34;
			nameTreeListColumn.Name = "nameTreeListColumn";
			nameTreeListColumn.Visible = true;
			nameTreeListColumn.VisibleIndex = 0;
			filterSearchStringColumn.Caption = "FilterSearchString";
			filterSearchStringColumn.FieldName = "FilterSearchString";
			filterSearchStringColumn.Name = "filterSearchStringColumn";
			buttonNewChildCategory.Caption = "Neue Unterkategorie";
			buttonNewChildCategory.Id = 14;
			buttonNewChildCategory.Name = "buttonNewChildCategory";
			buttonNewChildCategory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewChildCategory_ItemClick);
			buttonEdit.Caption = "Bearbeiten";
			buttonEdit.Id = 15;
			buttonEdit.Name = "buttonEdit";
			buttonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEdit_ItemClick);
			buttonDelete.Caption = "Löschen";
			buttonDelete.Id = 16;
			buttonDelete.Name = "buttonDelete";
			buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_ItemClick);
			buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
			buttonSetActiveInactive.Id = 17;
			buttonSetActiveInactive.Name = "buttonSetActiveInactive";
			buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonNewChildCategory, buttonEdit, buttonDelete, buttonSetActiveInactive, buttonSortArticles, buttonSortArticlesByNameAsc, buttonSortArticlesByNameDesc, buttonSortArticlesByNoAsc, buttonSortArticlesByNoDesc, buttonSortArticlesByPriceAsc, buttonSortArticlesByPriceDesc });
			barManager.MaxItemId = 25;
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new System.Drawing.Size(366, 0);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 330);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new System.Drawing.Size(366, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new System.Drawing.Size(0, 330);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(366, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new System.Drawing.Size(0, 330);
			buttonSortArticles.Caption = "Artikel sortieren    ";
			buttonSortArticles.Id = 18;
			buttonSortArticles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByNameAsc),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByNameDesc),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByNoAsc, true),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByNoDesc),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByPriceAsc, true),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticlesByPriceDesc)});
			buttonSortArticles.Name = "buttonSortArticles";
			buttonSortArticlesByNameAsc.Caption = "Nach Name aufsteigend";
			buttonSortArticlesByNameAsc.Id = 19;
			buttonSortArticlesByNameAsc.Name = "buttonSortArticlesByNameAsc";
			buttonSortArticlesByNameAsc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByNameAsc_ItemClick);
			buttonSortArticlesByNameDesc.Caption = "Nach Name absteigend";
			buttonSortArticlesByNameDesc.Id = 20;
			buttonSortArticlesByNameDesc.Name = "buttonSortArticlesByNameDesc";
			buttonSortArticlesByNameDesc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByNameDesc_ItemClick);
			buttonSortArticlesByNoAsc.Caption = "Nach Nr. aufsteigend";
			buttonSortArticlesByNoAsc.Id = 21;
			buttonSortArticlesByNoAsc.Name = "buttonSortArticlesByNoAsc";
			buttonSortArticlesByNoAsc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByNoAsc_ItemClick);
			buttonSortArticlesByNoDesc.Caption = "Nach Nr. absteigend";
			buttonSortArticlesByNoDesc.Id = 22;
			buttonSortArticlesByNoDesc.Name = "buttonSortArticlesByNoDesc";
			buttonSortArticlesByNoDesc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByNoDesc_ItemClick);
			buttonSortArticlesByPriceAsc.Caption = "Nach Preis aufsteigend";
			buttonSortArticlesByPriceAsc.Id = 23;
			buttonSortArticlesByPriceAsc.Name = "buttonSortArticlesByPriceAsc";
			buttonSortArticlesByPriceAsc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByPriceAsc_ItemClick);
			buttonSortArticlesByPriceDesc.Caption = "Nach Preis absteigend";
			buttonSortArticlesByPriceDesc.Id = 24;
			buttonSortArticlesByPriceDesc.Name = "buttonSortArticlesByPriceDesc";
			buttonSortArticlesByPriceDesc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(buttonSortArticlesByPriceDesc_ItemClick);
			popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(buttonNewChildCategory),
			new DevExpress.XtraBars.LinkPersistInfo(buttonEdit),
			new DevExpress.XtraBars.LinkPersistInfo(buttonDelete),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSetActiveInactive, true),
			new DevExpress.XtraBars.LinkPersistInfo(buttonSortArticles, true)});
			popupMenu.Manager = barManager;
			popupMenu.Name = "popupMenu";
			popupMenu.BeforePopup += popupMenu_BeforePopup;
			treeImageCollection.Add("normal", ((DevExpress.Utils.Svg.SvgImage)resources.GetObject("treeImageCollection.normal")));
			treeImageCollection.Add("inactive", ((DevExpress.Utils.Svg.SvgImage)resources.GetObject("treeImageCollection.inactive")));
			treeImageCollection.Add("find", ((DevExpress.Utils.Svg.SvgImage)resources.GetObject("treeImageCollection.find")));
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(categoriesTreeList);
			this.Controls.Add(barDockControlLeft);
			this.Controls.Add(barDockControlRight);
			this.Controls.Add(barDockControlBottom);
			this.Controls.Add(barDockControlTop);
			this.Name = "CoreCategoriesControl";
			this.Size = new System.Drawing.Size(366, 330);
			this.Load += new System.EventHandler(this.CoreCategoriesControl_Load);
			((System.ComponentModel.ISupportInitialize)categoriesTreeList).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
			((System.ComponentModel.ISupportInitialize)treeImageCollection).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private MyMainFormTreeList categoriesTreeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn nameTreeListColumn;
		private MyBarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private MyPopupMenu popupMenu;
		private DevExpress.XtraBars.BarButtonItem buttonNewChildCategory;
		private DevExpress.XtraBars.BarButtonItem buttonEdit;
		private DevExpress.XtraBars.BarButtonItem buttonDelete;
		private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
		private DevExpress.XtraTreeList.Columns.TreeListColumn filterSearchStringColumn;
		private DevExpress.XtraBars.BarSubItem buttonSortArticles;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByNameAsc;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByNameDesc;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByNoAsc;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByNoDesc;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByPriceAsc;
		private DevExpress.XtraBars.BarButtonItem buttonSortArticlesByPriceDesc;
		private SvgImageCollection treeImageCollection;
	}
}
