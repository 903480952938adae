/*
 * Lets the user tick one or more shop categories in a read-only tree and narrow the tree with a
 * text filter. Initialize stores the check mode and preselected IDs, then fillGrid binds the
 * category view models, ticks the preselected ones and applies the current filter. Typing restarts
 * filterTimer, whose tick calls applyFilter; CustomRowFilter then decides per node whether it
 * stays visible. AfterCheckNode keeps at most one node checked in single-check mode, and
 * GetCheckedGroupIDs reads the result back as category IDs.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Productgroups;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using ZetaShortPaths;
namespace NorvoFen.Main.Shop.Categories;

public class MainShopCategoriesReadOnlySelectControl : DevExpressXtraUserControlBase
{
    private readonly Color _grayForeColor;

    private readonly Color _normalForeColor;

    /// <summary>
    /// Last filter text acted on by the timer, stored trimmed and lower-cased.
    /// </summary>
    private string _previousFilter;

    private int[] _categoriesToCheck;

    private bool _singleCheck;

    /// <summary>
    /// Re-entry guard for AfterCheckNode while it unchecks other nodes in single-check mode.
    /// </summary>
    private bool _insideAfterNodeCheck;

    /// <summary>
    /// Active filter text read by CustomRowFilter; null when no filter is set.
    /// </summary>
    private string _filter;

    private IContainer components;

    private ShopCategoriesTreeList categoriesTreeList;

    private MyButtonEdit filterTextBox;

    private System.Windows.Forms.Timer filterTimer;

    private TreeListColumn nameTreeListColumn;

    private TreeListColumn filterSearchStringColumn;

    private MyNormalTablePanel myNormalTablePanel1;

    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    public MainShopCategoriesReadOnlySelectControl()
    {
        InitializeComponent();
        // In design mode the two colors keep their default values, so NodeCellStyle paints with
        // them there.
        if (!DesignModeHelper.IsDesignMode)
        {
            _grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
            _normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        }
    }

    /// <summary>
    /// The Load handler does not call fillGrid, so the tree stays empty until this is called.
    /// _categoriesToCheck must be set before fillGrid, which reads it during traversal.
    /// </summary>
    public void Initialize(bool singleCheck, int[] categoriesToCheck)
    {
        _singleCheck = singleCheck;
        _categoriesToCheck = categoriesToCheck;
        fillGrid();
    }

    private void MainShopCategoriesControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI(null);
        }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (!information.CanDoUpdateUI(UuiController))
        {
            return;
        }
        base.DoUpdateUI(information);
        notifyNeedUpdateUI();
    }

    private void fillGrid()
    {
        // The preserver wraps the rebinding so the tree's selection is kept across the new data
        // source.
        using (new TreeListSelectionPreserver(categoriesTreeList))
        {
            categoriesTreeList.DataSource = new ShopCategoryViewViewModelCollection((from m in new ShopCategoryInListController(MainHost.Instance.ShopContext).GetRootCategories()
                                                                                     select new ShopCategoryViewViewModel(m)).ToList());
            // KeyFieldName and ParentFieldName let the tree build the hierarchy from the flat list
            // via ID and ParentID.
            categoriesTreeList.KeyFieldName = "ID";
            categoriesTreeList.ParentFieldName = "ParentID";
            categoriesTreeList.ExpandAll();
            int[] categoriesToCheck = _categoriesToCheck;
            // A null or empty ID array skips the traversal, leaving every record's IsSelected
            // untouched.
            if (categoriesToCheck != null && categoriesToCheck.Length != 0)
            {
                categoriesTreeList.Traverse(delegate (ExtendedTreeTraverseInfo ti)
                {
                    ShopCategoryViewViewModel shopCategoryViewViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(ti.Node);
                    if (_categoriesToCheck.Any((int c) => c == shopCategoryViewViewModel.ID))
                    {
                        shopCategoryViewViewModel.IsSelected = true;
                        // ResetItem on the owning collection notifies the binding that this record
                        // changed, so the tree picks up the new IsSelected value.
                        shopCategoryViewViewModel.Owner.ResetItem(shopCategoryViewViewModel.Owner.IndexOf(shopCategoryViewViewModel));
                    }
                });
            }
        }
        // Reapplying the filter after rebinding keeps the current filter text in effect on the new
        // nodes.
        applyFilter();
        MainHost.Instance.ShopContext.InMemCache.Clear();
    }

    public bool HasCheckedItems => categoriesTreeList.CheckedNodes.Count > 0;

    public int[] GetCheckedGroupIDs()
    {
        return (from n in categoriesTreeList.CheckedNodes
                select ((ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(n)).ID).ToArray();
    }

    private void applyFilter()
    {
        // Whitespace-only text counts as empty. Both branches clear ActiveFilter; visibility is
        // decided solely by CustomRowFilter through _filter. Buttons[0] is the clear button added
        // in InitializeComponent.
        string text = filterTextBox.Text.Trim();
        if (string.IsNullOrEmpty(text))
        {
            categoriesTreeList.OptionsBehavior.EnableFiltering = false;
            categoriesTreeList.ActiveFilter.Clear();
            _filter = null;
            filterTextBox.Properties.Buttons[0].Visible = false;
        }
        else
        {
            categoriesTreeList.OptionsBehavior.EnableFiltering = true;
            categoriesTreeList.ActiveFilter.Clear();
            _filter = text;
            filterTextBox.Properties.Buttons[0].Visible = true;
        }
        categoriesTreeList.FilterNodes();
    }

    private void CategoriesTreeList_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
    {
        // With no filter every node is shown.
        if (string.IsNullOrEmpty(_filter))
        {
            e.Visible = true;
            e.Handled = true;
            return;
        }
        // A node with a null or empty FilterSearchString is hidden while a filter is active. For
        // example, with _filter "tee", a node is kept only if ContainsNoCase finds "tee" in its
        // search string.
        string text = e.Node[filterSearchStringColumn.FieldName]?.ToString();
        e.Visible = !string.IsNullOrEmpty(text) && text.ContainsNoCase(_filter);
        e.Handled = true;
    }

    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
        // Stop then Start restarts the interval, so the filter is applied only after typing
        // pauses.
        filterTimer.Stop();
        filterTimer.Start();
    }

    private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        filterTextBox.Text = string.Empty;
        filterTextBox.Properties.Buttons[0].Visible = false;
        filterTimer.Stop();
        // Resetting the stored filter keeps it in step with the now-empty box, so a later tick
        // with empty text does not refilter again.
        _previousFilter = string.Empty;
        applyFilter();
    }

    private void filterTimer_Tick(object sender, EventArgs e)
    {
        filterTimer.Stop();
        string text = filterTextBox.Text.Trim().ToLowerInvariant();
        // The text is compared lower-cased and trimmed, so edits that change only case or
        // surrounding whitespace do not refilter.
        if (!(_previousFilter != text))
        {
            return;
        }
        _previousFilter = text;
        SuspendLayout();
        applyFilter();
        ResumeLayout(false);
    }

    private void categoriesTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
        ShopCategoryViewViewModel shopCategoryViewViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(e.Node);
        e.Appearance.ForeColor = shopCategoryViewViewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
    }

    private void categoriesTreeList_SelectionChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void categoriesTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void categoriesTreeList_AfterCheckNode(object sender, NodeEventArgs e)
    {
        PerformUpdateUI(null);
        // Unchecks every other checked node so exactly the newly checked one remains. Unchecking a
        // node is ignored here because e.Node.Checked is false.
        if (_singleCheck && e.Node.Checked && !_insideAfterNodeCheck)
        {
            _insideAfterNodeCheck = true;
            categoriesTreeList.CheckedNodes.Where((TreeListNode n) => n != e.Node).ForEach(delegate (TreeListNode n)
            {
                n.Checked = false;
            });
            _insideAfterNodeCheck = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
        SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
        categoriesTreeList = new ShopCategoriesTreeList();
        nameTreeListColumn = new TreeListColumn();
        filterSearchStringColumn = new TreeListColumn();
        filterTextBox = new MyButtonEdit();
        filterTimer = new System.Windows.Forms.Timer(components);
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)categoriesTreeList).BeginInit();
        ((ISupportInitialize)filterTextBox).BeginInit();
        ((ISupportInitialize)filterTextBox.Properties).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // categoriesTreeList
        // 
        categoriesTreeList.AutoCheckChilds = false;
        categoriesTreeList.AutoCheckParents = false;
        myNormalTablePanel1.SetColumn(categoriesTreeList, 0);
        categoriesTreeList.Columns.AddRange(new TreeListColumn[] { nameTreeListColumn, filterSearchStringColumn });
        categoriesTreeList.Dock = DockStyle.Fill;
        categoriesTreeList.EnableNavigationList = false;
        categoriesTreeList.Font = new Font("Segoe UI", 10f);
        categoriesTreeList.LeftPadding = 0;
        categoriesTreeList.Location = new Point(0, 0);
        categoriesTreeList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        categoriesTreeList.MinWidth = 17;
        categoriesTreeList.Name = "categoriesTreeList";
        categoriesTreeList.NoItemsMessage = "Keine Elemente";
        categoriesTreeList.OptionsBehavior.AllowBoundCheckBoxesInVirtualMode = true;
        categoriesTreeList.OptionsBehavior.AllowPixelScrolling = DefaultBoolean.True;
        categoriesTreeList.OptionsBehavior.Editable = false;
        categoriesTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
        categoriesTreeList.OptionsBehavior.ReadOnly = true;
        categoriesTreeList.OptionsCustomization.AllowBandMoving = false;
        categoriesTreeList.OptionsCustomization.AllowBandResizing = false;
        categoriesTreeList.OptionsCustomization.AllowChangeBandParent = true;
        categoriesTreeList.OptionsCustomization.AllowChangeColumnParent = true;
        categoriesTreeList.OptionsCustomization.AllowColumnMoving = false;
        categoriesTreeList.OptionsCustomization.AllowQuickHideColumns = false;
        categoriesTreeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
        categoriesTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
        categoriesTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
        categoriesTreeList.OptionsFilter.ShowAllValuesInCheckedFilterPopup = false;
        categoriesTreeList.OptionsFind.ShowClearButton = false;
        categoriesTreeList.OptionsFind.ShowCloseButton = false;
        categoriesTreeList.OptionsFind.ShowFindButton = false;
        categoriesTreeList.OptionsMenu.EnableColumnMenu = false;
        categoriesTreeList.OptionsMenu.EnableFooterMenu = false;
        categoriesTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
        categoriesTreeList.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
        categoriesTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        categoriesTreeList.OptionsView.ShowBandsMode = DefaultBoolean.False;
        categoriesTreeList.OptionsView.ShowColumns = false;
        categoriesTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
        categoriesTreeList.OptionsView.ShowHorzLines = false;
        categoriesTreeList.OptionsView.ShowIndicator = false;
        categoriesTreeList.OptionsView.ShowVertLines = false;
        myNormalTablePanel1.SetRow(categoriesTreeList, 0);
        categoriesTreeList.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        categoriesTreeList.ShowNoItemsMessage = false;
        categoriesTreeList.Size = new Size(320, 244);
        categoriesTreeList.TabIndex = 1;
        categoriesTreeList.TreeLevelWidth = 16;
        categoriesTreeList.NodeCellStyle += categoriesTreeList_NodeCellStyle;
        categoriesTreeList.AfterCheckNode += categoriesTreeList_AfterCheckNode;
        categoriesTreeList.FocusedNodeChanged += categoriesTreeList_FocusedNodeChanged;
        categoriesTreeList.SelectionChanged += categoriesTreeList_SelectionChanged;
        categoriesTreeList.CustomRowFilter += CategoriesTreeList_CustomRowFilter;
        // 
        // nameTreeListColumn
        // 
        nameTreeListColumn.Caption = "Kategorie";
        nameTreeListColumn.FieldName = "Name";
        nameTreeListColumn.MinWidth = 30;
        nameTreeListColumn.Name = "nameTreeListColumn";
        nameTreeListColumn.OptionsColumn.AllowEdit = false;
        nameTreeListColumn.OptionsColumn.AllowFocus = false;
        nameTreeListColumn.OptionsColumn.AllowMove = false;
        nameTreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        nameTreeListColumn.OptionsColumn.AllowSort = false;
        nameTreeListColumn.OptionsColumn.ReadOnly = true;
        nameTreeListColumn.Visible = true;
        nameTreeListColumn.VisibleIndex = 0;
        nameTreeListColumn.Width = 66;
        // 
        // filterSearchStringColumn
        // 
        filterSearchStringColumn.Caption = "FilterSearchString";
        filterSearchStringColumn.FieldName = "FilterSearchString";
        filterSearchStringColumn.MinWidth = 17;
        filterSearchStringColumn.Name = "filterSearchStringColumn";
        filterSearchStringColumn.Width = 66;
        // 
        // filterTextBox
        // 
        myNormalTablePanel1.SetColumn(filterTextBox, 0);
        filterTextBox.Dock = DockStyle.Top;
        filterTextBox.Location = new Point(0, 250);
        filterTextBox.Margin = new System.Windows.Forms.Padding(0);
        filterTextBox.Name = "filterTextBox";
        filterTextBox.Properties.AllowGlyphSkinning = DefaultBoolean.True;
        filterTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10f);
        filterTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        filterTextBox.Properties.Appearance.Options.UseFont = true;
        filterTextBox.Properties.Appearance.Options.UseForeColor = true;
        filterTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        filterTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        filterTextBox.Properties.AutoHeight = false;
        serializableAppearanceObject1.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject1.Options.UseForeColor = true;
        serializableAppearanceObject1.Options.UseTextOptions = true;
        serializableAppearanceObject2.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject2.Options.UseForeColor = true;
        serializableAppearanceObject2.Options.UseTextOptions = true;
        serializableAppearanceObject3.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject3.Options.UseForeColor = true;
        serializableAppearanceObject3.Options.UseTextOptions = true;
        serializableAppearanceObject4.ForeColor = Color.FromArgb(54, 59, 67);
        serializableAppearanceObject4.Options.UseForeColor = true;
        serializableAppearanceObject4.Options.UseTextOptions = true;
        filterTextBox.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton(ButtonPredefines.Close, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default)
        });
        filterTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
        filterTextBox.Properties.NullValuePrompt = "Filter";
        filterTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
        filterTextBox.Properties.ButtonClick += filterTextBox_Properties_ButtonClick;
        filterTextBox.Properties.EditValueChanged += filterTextBox_EditValueChanged;
        myNormalTablePanel1.SetRow(filterTextBox, 1);
        filterTextBox.Size = new Size(320, 30);
        filterTextBox.TabIndex = 2;
        filterTextBox.EditValueChanged += filterTextBox_EditValueChanged;
        // 
        // filterTimer
        // 
        filterTimer.Tick += filterTimer_Tick;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
        {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100f)
        });
        myNormalTablePanel1.Controls.Add(filterTextBox);
        myNormalTablePanel1.Controls.Add(categoriesTreeList);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
        {
            new TablePanelRow(TablePanelEntityStyle.Relative, 100f),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26f)
        });
        myNormalTablePanel1.Size = new Size(320, 280);
        myNormalTablePanel1.TabIndex = 12;
        // 
        // MainShopCategoriesReadOnlySelectControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10f);
        Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7f, 17f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Margin = new System.Windows.Forms.Padding(0);
        Name = "MainShopCategoriesReadOnlySelectControl";
        Size = new Size(320, 280);
        Load += MainShopCategoriesControl_Load;
        ((ISupportInitialize)categoriesTreeList).EndInit();
        ((ISupportInitialize)filterTextBox.Properties).EndInit();
        ((ISupportInitialize)filterTextBox).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
