using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.Main.Shop.Categories;

partial class MainShopCategoriesControl
{
    private IContainer components = (IContainer)null;
    private ShopCategoriesTreeList categoriesTreeList;
    private TreeListColumn nameTreeListColumn;
    private MyButtonEdit filterTextBox;
    private BarButtonItem buttonNewChildCategory;
    private BarButtonItem buttonEdit;
    private BarButtonItem buttonDelete;
    private BarButtonItem buttonSetActiveInactive;
    private MyBarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private MyPopupMenu contextPopupMenu;
    private System.Windows.Forms.Timer filterTimer;
    private TreeListColumn filterSearchStringColumn;
    private MySimpleButton buttonNewMainCategory;
    private MyNormalTablePanel myNormalTablePanel1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = (IContainer)new System.ComponentModel.Container();
        EditorButtonImageOptions buttonImageOptions = new EditorButtonImageOptions();
        SerializableAppearanceObject appearance1 = new SerializableAppearanceObject();
        SerializableAppearanceObject appearance2 = new SerializableAppearanceObject();
        SerializableAppearanceObject appearance3 = new SerializableAppearanceObject();
        SerializableAppearanceObject appearance4 = new SerializableAppearanceObject();
        this.categoriesTreeList = new ShopCategoriesTreeList();
        this.nameTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.filterSearchStringColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.filterTextBox = new MyButtonEdit();
        this.buttonNewChildCategory = new BarButtonItem();
        this.buttonEdit = new BarButtonItem();
        this.buttonDelete = new BarButtonItem();
        this.buttonSetActiveInactive = new BarButtonItem();
        this.barManager = new MyBarManager(this.components);
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.contextPopupMenu = new MyPopupMenu(this.components);
        this.filterTimer = new System.Windows.Forms.Timer(this.components);
        this.buttonNewMainCategory = new MySimpleButton();
        this.myNormalTablePanel1 = new MyNormalTablePanel();
        this.categoriesTreeList.BeginInit();
        this.filterTextBox.BeginInit();
        this.filterTextBox.Properties.BeginInit();
        this.barManager.BeginInit();
        this.contextPopupMenu.BeginInit();
        this.myNormalTablePanel1.BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        this.categoriesTreeList.AutoCheckChilds = false;
        this.categoriesTreeList.AutoCheckParents = false;
        this.myNormalTablePanel1.SetColumn((Control)this.categoriesTreeList, 0);
        this.categoriesTreeList.Columns.AddRange(new TreeListColumn[2]
        {
            this.nameTreeListColumn,
            this.filterSearchStringColumn
        });
        this.myNormalTablePanel1.SetColumnSpan((Control)this.categoriesTreeList, 2);
        this.categoriesTreeList.Dock = DockStyle.Fill;
        this.categoriesTreeList.EnableNavigationList = false;
        this.categoriesTreeList.Font = new Font("Segoe UI", 10f);
        this.categoriesTreeList.LeftPadding = 0;
        this.categoriesTreeList.Location = new Point(0, 38);
        this.categoriesTreeList.Margin = new Padding(0, 12, 0, 6);
        this.categoriesTreeList.MinWidth = 17;
        this.categoriesTreeList.Name = "categoriesTreeList";
        this.categoriesTreeList.NoItemsMessage = "Keine Elemente";
        this.categoriesTreeList.OptionsBehavior.AllowBoundCheckBoxesInVirtualMode = true;
        this.categoriesTreeList.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
        this.categoriesTreeList.OptionsBehavior.Editable = false;
        this.categoriesTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
        this.categoriesTreeList.OptionsBehavior.ReadOnly = true;
        this.categoriesTreeList.OptionsCustomization.AllowBandMoving = false;
        this.categoriesTreeList.OptionsCustomization.AllowBandResizing = false;
        this.categoriesTreeList.OptionsCustomization.AllowChangeBandParent = true;
        this.categoriesTreeList.OptionsCustomization.AllowChangeColumnParent = true;
        this.categoriesTreeList.OptionsCustomization.AllowColumnMoving = false;
        this.categoriesTreeList.OptionsCustomization.AllowQuickHideColumns = false;
        this.categoriesTreeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
        this.categoriesTreeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
        this.categoriesTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        this.categoriesTreeList.OptionsFilter.FilterMode = FilterMode.Smart;
        this.categoriesTreeList.OptionsFilter.ShowAllValuesInCheckedFilterPopup = false;
        this.categoriesTreeList.OptionsFind.ShowClearButton = false;
        this.categoriesTreeList.OptionsFind.ShowCloseButton = false;
        this.categoriesTreeList.OptionsFind.ShowFindButton = false;
        this.categoriesTreeList.OptionsMenu.EnableColumnMenu = false;
        this.categoriesTreeList.OptionsMenu.EnableFooterMenu = false;
        this.categoriesTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
        this.categoriesTreeList.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
        this.categoriesTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        this.categoriesTreeList.OptionsView.ShowBandsMode = DevExpress.Utils.DefaultBoolean.False;
        this.categoriesTreeList.OptionsView.ShowColumns = false;
        this.categoriesTreeList.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
        this.categoriesTreeList.OptionsView.ShowHorzLines = false;
        this.categoriesTreeList.OptionsView.ShowIndicator = false;
        this.categoriesTreeList.OptionsView.ShowVertLines = false;
        this.myNormalTablePanel1.SetRow((Control)this.categoriesTreeList, 1);
        this.categoriesTreeList.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        this.categoriesTreeList.ShowNoItemsMessage = false;
        this.categoriesTreeList.Size = new Size(150, 76);
        this.categoriesTreeList.TabIndex = 1;
        this.categoriesTreeList.TreeLevelWidth = 16;
        this.categoriesTreeList.WantHotTrack = true;
        this.categoriesTreeList.WantHoverMenuIcon = true;
        this.categoriesTreeList.NeedShowHoverMenu += new EventHandler<NeedShowHoverMenuEventArgs>(this.categoriesTreeList_NeedShowHoverMenu);
        this.categoriesTreeList.SingleClick += new EventHandler<SingleClickEventArgs>(this.categoriesTreeList_SingleClick);
        this.categoriesTreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.categoriesTreeList_NodeCellStyle);
        this.categoriesTreeList.AfterCheckNode += new NodeEventHandler(this.categoriesTreeList_AfterCheckNode);
        this.categoriesTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.categoriesTreeList_FocusedNodeChanged);
        this.categoriesTreeList.SelectionChanged += new EventHandler(this.categoriesTreeList_SelectionChanged);
        this.categoriesTreeList.PopupMenuShowing += new PopupMenuShowingEventHandler(this.categoriesTreeList_PopupMenuShowing);
        this.categoriesTreeList.CustomRowFilter += new CustomRowFilterEventHandler(this.CategoriesTreeList_CustomRowFilter);
        this.categoriesTreeList.DragDrop += new DragEventHandler(this.categoriesTreeList_DragDrop);
        this.categoriesTreeList.DragEnter += new DragEventHandler(this.categoriesTreeList_DragEnter);
        this.categoriesTreeList.DragOver += new DragEventHandler(this.categoriesTreeList_DragOver);
        this.nameTreeListColumn.Caption = "Kategorie";
        this.nameTreeListColumn.FieldName = "Name";
        this.nameTreeListColumn.MinWidth = 17;
        this.nameTreeListColumn.Name = "nameTreeListColumn";
        this.nameTreeListColumn.OptionsColumn.AllowEdit = false;
        this.nameTreeListColumn.OptionsColumn.AllowFocus = false;
        this.nameTreeListColumn.OptionsColumn.AllowMove = false;
        this.nameTreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        this.nameTreeListColumn.OptionsColumn.AllowSort = false;
        this.nameTreeListColumn.OptionsColumn.ReadOnly = true;
        this.nameTreeListColumn.Visible = true;
        this.nameTreeListColumn.VisibleIndex = 0;
        this.nameTreeListColumn.Width = 66;
        this.filterSearchStringColumn.Caption = "FilterSearchString";
        this.filterSearchStringColumn.FieldName = "FilterSearchString";
        this.filterSearchStringColumn.MinWidth = 17;
        this.filterSearchStringColumn.Name = "filterSearchStringColumn";
        this.filterSearchStringColumn.Width = 66;
        this.myNormalTablePanel1.SetColumn((Control)this.filterTextBox, 0);
        this.myNormalTablePanel1.SetColumnSpan((Control)this.filterTextBox, 2);
        this.filterTextBox.Dock = DockStyle.Top;
        this.filterTextBox.Location = new Point(0, 120);
        this.filterTextBox.Margin = new Padding(0);
        this.filterTextBox.Name = "filterTextBox";
        this.filterTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10f);
        this.filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.filterTextBox.Properties.Appearance.Options.UseFont = true;
        this.filterTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.filterTextBox.Properties.AutoHeight = false;
        appearance1.ForeColor = Color.FromArgb(54, 59, 67);
        appearance1.Options.UseForeColor = true;
        appearance1.Options.UseTextOptions = true;
        appearance2.ForeColor = Color.FromArgb(54, 59, 67);
        appearance2.Options.UseForeColor = true;
        appearance2.Options.UseTextOptions = true;
        appearance3.ForeColor = Color.FromArgb(54, 59, 67);
        appearance3.Options.UseForeColor = true;
        appearance3.Options.UseTextOptions = true;
        appearance4.ForeColor = Color.FromArgb(54, 59, 67);
        appearance4.Options.UseForeColor = true;
        appearance4.Options.UseTextOptions = true;
        EditorButton editorButton = new EditorButton(ButtonPredefines.Close, "", -1, true, true, false, buttonImageOptions, new DevExpress.Utils.KeyShortcut(Keys.None), appearance1, appearance2, appearance3, appearance4, "", (object)null, (SuperToolTip)null, DevExpress.Utils.ToolTipAnchor.Default);
        this.filterTextBox.Properties.Buttons.AddRange(new EditorButton[1]
        {
            editorButton
        });
        this.filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.filterTextBox.Properties.NullValuePrompt = "Filter";
        this.filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.filterTextBox.Properties.ButtonClick += new ButtonPressedEventHandler(this.filterTextBox_Properties_ButtonClick);
        this.filterTextBox.Properties.EditValueChanged += new EventHandler(this.filterTextBox_EditValueChanged);
        this.myNormalTablePanel1.SetRow((Control)this.filterTextBox, 2);
        this.filterTextBox.Size = new Size(150, 30);
        this.filterTextBox.TabIndex = 2;
        this.filterTextBox.EditValueChanged += new EventHandler(this.filterTextBox_EditValueChanged);
        this.buttonNewChildCategory.Caption = "Neue Unterkategorie";
        this.buttonNewChildCategory.Id = 14;
        this.buttonNewChildCategory.Name = "buttonNewChildCategory";
        this.buttonNewChildCategory.ItemClick += new ItemClickEventHandler(this.buttonNewChildCategory_ItemClick);
        this.buttonEdit.Caption = "Bearbeiten";
        this.buttonEdit.Id = 15;
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.ItemClick += new ItemClickEventHandler(this.buttonEdit_ItemClick);
        this.buttonDelete.Caption = "Löschen";
        this.buttonDelete.Id = 16;
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.ItemClick += new ItemClickEventHandler(this.buttonDelete_ItemClick);
        this.buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
        this.buttonSetActiveInactive.Id = 17;
        this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
        this.buttonSetActiveInactive.ItemClick += new ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = (Control)this;
        this.barManager.Items.AddRange(new BarItem[4]
        {
            this.buttonNewChildCategory,
            this.buttonEdit,
            this.buttonDelete,
            this.buttonSetActiveInactive
        });
        this.barManager.MaxItemId = 18;
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = DockStyle.Top;
        this.barDockControlTop.Location = new Point(0, 0);
        this.barDockControlTop.Manager = (DevExpress.XtraBars.BarManager)this.barManager;
        this.barDockControlTop.Size = new Size(150, 0);
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = DockStyle.Bottom;
        this.barDockControlBottom.Location = new Point(0, 150);
        this.barDockControlBottom.Manager = (DevExpress.XtraBars.BarManager)this.barManager;
        this.barDockControlBottom.Size = new Size(150, 0);
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = DockStyle.Left;
        this.barDockControlLeft.Location = new Point(0, 0);
        this.barDockControlLeft.Manager = (DevExpress.XtraBars.BarManager)this.barManager;
        this.barDockControlLeft.Size = new Size(0, 150);
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = DockStyle.Right;
        this.barDockControlRight.Location = new Point(150, 0);
        this.barDockControlRight.Manager = (DevExpress.XtraBars.BarManager)this.barManager;
        this.barDockControlRight.Size = new Size(0, 150);
        this.contextPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[4]
        {
            new LinkPersistInfo((BarItem) this.buttonNewChildCategory),
            new LinkPersistInfo((BarItem) this.buttonEdit),
            new LinkPersistInfo((BarItem) this.buttonDelete),
            new LinkPersistInfo((BarItem) this.buttonSetActiveInactive, true)
        });
        this.contextPopupMenu.Manager = (DevExpress.XtraBars.BarManager)this.barManager;
        this.contextPopupMenu.Name = "contextPopupMenu";
        this.filterTimer.Tick += new EventHandler(this.filterTimer_Tick);
        this.buttonNewMainCategory.Appearance.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
        this.buttonNewMainCategory.Appearance.Options.UseFont = true;
        this.buttonNewMainCategory.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.buttonNewMainCategory.AppearanceDisabled.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn((Control)this.buttonNewMainCategory, 0);
        this.buttonNewMainCategory.Dock = DockStyle.Fill;
        this.buttonNewMainCategory.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonNewMainCategory.ImeMode = ImeMode.NoControl;
        this.buttonNewMainCategory.InternalCaptionOffset = new Point(0, 0);
        this.buttonNewMainCategory.InternalImageOffset = new Point(0, 0);
        this.buttonNewMainCategory.Location = new Point(0, 0);
        this.buttonNewMainCategory.Margin = new Padding(0);
        this.buttonNewMainCategory.MinimumSize = new Size(0, 26);
        this.buttonNewMainCategory.Name = "buttonNewMainCategory";
        this.myNormalTablePanel1.SetRow((Control)this.buttonNewMainCategory, 0);
        this.buttonNewMainCategory.Size = new Size(130, 26);
        this.buttonNewMainCategory.TabIndex = 0;
        this.buttonNewMainCategory.Text = "NEUE KATEGORIE";
        this.buttonNewMainCategory.WantDrawFocusRectangle = true;
        this.buttonNewMainCategory.Click += new EventHandler(this.buttonNewMainCategory_Click);
        this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[2]
        {
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 130f),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100f)
        });
        this.myNormalTablePanel1.Controls.Add((Control)this.buttonNewMainCategory);
        this.myNormalTablePanel1.Controls.Add((Control)this.categoriesTreeList);
        this.myNormalTablePanel1.Controls.Add((Control)this.filterTextBox);
        this.myNormalTablePanel1.Dock = DockStyle.Fill;
        this.myNormalTablePanel1.Location = new Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[3]
        {
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26f),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100f),
            new TablePanelRow(TablePanelEntityStyle.AutoSize, 26f)
        });
        this.myNormalTablePanel1.Size = new Size(150, 150);
        this.myNormalTablePanel1.TabIndex = 12;
        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10f);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7f, 17f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add((Control)this.myNormalTablePanel1);
        this.Controls.Add((Control)this.barDockControlLeft);
        this.Controls.Add((Control)this.barDockControlRight);
        this.Controls.Add((Control)this.barDockControlBottom);
        this.Controls.Add((Control)this.barDockControlTop);
        this.Margin = new Padding(0);
        this.Name = nameof(MainShopCategoriesControl);
        this.Load += new EventHandler(this.MainShopCategoriesControl_Load);
        this.categoriesTreeList.EndInit();
        this.filterTextBox.Properties.EndInit();
        this.filterTextBox.EndInit();
        this.barManager.EndInit();
        this.contextPopupMenu.EndInit();
        this.myNormalTablePanel1.EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
