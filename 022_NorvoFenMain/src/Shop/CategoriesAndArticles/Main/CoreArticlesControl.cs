/*
 * Shows the articles of one shop category, or of every category while a filter node is chosen, in
 * a DevExpress grid, and lets the user create, edit, delete, duplicate, activate or deactivate,
 * fill and reorder them. SelectedCategory and NotifyFilterNodeSelected set the mode and reload the
 * grid through fillGrid. fillGrid turns ShopArticleInListController results into sorted view
 * models and binds them as the DataSource. Command handlers write through the shop controllers,
 * then patch the bound ShopArticleForCategoryViewModelCollection in place instead of reloading,
 * and call PerformUpdateUI so DoUpdateUI re-enables buttons from the selection count. Dragging a
 * row within the grid gives it a new fractional order position and stores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBehaviors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection.FromOnlineHelper;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.Import;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Preparation.All;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main;

/// <summary>
/// Grid-based article list that also serves as a picker when Initialize turns on select mode. Its
/// commands are shared by the popup menu, the hover menu and single clicks.
/// </summary>
public class CoreArticlesControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Skin colour for inactive articles, applied by articlesGridView_RowCellStyle. It stays
    /// default in design mode because the constructor returns early there.
    /// </summary>
    private readonly Color _grayForeColor;

    /// <summary>
    /// Skin colour for active articles, the counterpart of _grayForeColor.
    /// </summary>
    private readonly Color _normalForeColor;

    /// <summary>
    /// One cache shared by every ToViewModel and RefillViewModel call in this control, so images
    /// are reused across reloads and row refreshes.
    /// </summary>
    private readonly IGenericImageCachingContext _genericImageCachingContext;

    /// <summary>
    /// Backing field of SelectedCategory; it is null while nothing is chosen or while the filter
    /// node is active.
    /// </summary>
    private ShopCategoryModel _selectedCategory;

    /// <summary>
    /// Article to select after the next fill that produces a data source; fillGrid clears it once
    /// it has been used.
    /// </summary>
    private ShopArticleModel _initialArticleToSelect;

    /// <summary>
    /// When set, a double click closes the hosting form with OK, and hot tracking is turned off.
    /// </summary>
    private bool _selectMode;

    /// <summary>
    /// True while the all-categories view is shown. It blocks drag and drop, and PerformEditArticle
    /// keeps an edited row even if the article left a category.
    /// </summary>
    private bool _isFilterNodeSelected;

    /// <summary>
    /// Debounces search so the grid filter is applied once after typing pauses rather than on each
    /// keystroke.
    /// </summary>
    private readonly OneShotTimerController _timerController = new OneShotTimerController();

    private const int _minimumCharactersForSearch = 1;

    private System.ComponentModel.IContainer components;

    private MyBarManager barManager;

    private DevExpress.XtraBars.BarDockControl barDockControlTop;

    private DevExpress.XtraBars.BarDockControl barDockControlBottom;

    private DevExpress.XtraBars.BarDockControl barDockControlLeft;

    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    private MyGridControl articlesGridControl;

    private MyGridView articlesGridView;

    private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;

    private DevExpress.XtraGrid.Columns.GridColumn valueGridColumn;

    private MyPopupMenu contextPopupMenu;

    private DevExpress.XtraBars.BarButtonItem buttonEdit;

    private DevExpress.XtraBars.BarButtonItem buttonDelete;

    private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;

    private DevExpress.XtraGrid.Columns.GridColumn priceGridColumn;

    private DevExpress.XtraBars.BarButtonItem buttonDuplicateArticle;

    private DevExpress.XtraGrid.Columns.GridColumn imageGridColumn;

    private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit imageRepositoryItemEdit;

    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;

    private NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit searchTextEdit;

    private LineUserControl separatorLine;

    private DevExpress.XtraGrid.Columns.GridColumn isActiveGridColumn;

    private DevExpress.XtraBars.BarButtonItem buttonFillEmptyLegalEntityValues;

    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

    /// <summary>
    /// Hosts the DragDropBehavior attached to articlesGridView; it is created in ctorDragDrop with
    /// the designer container.
    /// </summary>
    private MyBehaviorManager _behaviorManager;

    /// <summary>
    /// Callers can check this before PerformEditArticle, which opens the first selected row and
    /// needs a selection.
    /// </summary>
    public bool CanEditArticle => articlesGridView.SelectedRowsCount == 1;

    public CoreArticlesControl()
    {
        InitializeComponent();
        // Designer hosting stops here, so skin colours, the image cache, drag and drop and the key
        // handlers are not set up at design time.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }
        _grayForeColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        _normalForeColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        _genericImageCachingContext = new GenericImageCachingContext();
        // Constructed only for its effect on contextPopupMenu; the instance isn't stored.
        new PopupMenuCloseHelper(contextPopupMenu);
        articlesGridView.Init();
        // Marks Return as an input key and then as handled, so pressing Enter in the search box is
        // consumed there instead of being processed by the surrounding form.
        searchTextEdit.PreviewKeyDown += delegate(object _, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = e.KeyCode == Keys.Return;
        };
        searchTextEdit.KeyDown += delegate(object _, KeyEventArgs e)
        {
            e.Handled = e.KeyCode == Keys.Return;
        };
        articlesGridView.UserCellPadding = XtraGridDimensions.UserCellPaddingNarrow(this);
        // ctorDragDrop creates _behaviorManager, which initializeDragDrop needs, so these two
        // calls must stay in this order.
        ctorDragDrop();
        initializeDragDrop();
        ShopContext shopContext = MainHost.Instance.ShopContext;
        // In simple online shop mode the fill-empty-values command is hidden, and its handler also
        // refuses to run.
        if (new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop)
        {
            buttonFillEmptyLegalEntityValues.Visibility = BarItemVisibility.Never;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        // Keeps the image column just wider than the preview images: the unscaled preview width
        // plus 4 pixels, scaled for the control's DPI.
        imageGridColumn.Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this,
            ShopArticleInListModelExtensions.PreviewSizeUnscaled.Width + 4);
    }

    /// <summary>
    /// Prepares lists and the toolbar state only. The grid itself is filled later, through
    /// NotifyFormShown, SelectedCategory or NotifyFilterNodeSelected.
    /// </summary>
    private void CoreArticlesControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Button 0 of the search box is the clear button and button 1 the search glyph, and both react
    /// only to non-blank text. Delete, toggle and fill accept any number of selected rows, while
    /// edit and duplicate need exactly one. For example, three selected rows enable delete but
    /// disable edit.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            searchTextEdit.Properties.Buttons[0].Visible = searchTextEdit.Text.Trim().Length >= 1;
            searchTextEdit.Properties.Buttons[1].Enabled = searchTextEdit.Text.Trim().Length >= 1;
            buttonDelete.Enabled = articlesGridView.SelectedRowsCount > 0;
            buttonSetActiveInactive.Enabled = articlesGridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = articlesGridView.SelectedRowsCount == 1;
            buttonDuplicateArticle.Enabled = articlesGridView.SelectedRowsCount == 1;
            buttonFillEmptyLegalEntityValues.Enabled = articlesGridView.SelectedRowsCount > 0;
        }
    }

    /// <summary>
    /// Fills without the overlay that fillGridWithProgress shows.
    /// </summary>
    public void NotifyFormShown()
    {
        fillGrid();
    }

    public event EventHandler SelectedArticleChanged;

    private void notifySelectedArticleChanged()
    {
        this.SelectedArticleChanged?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The overlay is used only when a hosting form exists and has a window handle; otherwise the
    /// fill runs without it.
    /// </summary>
    private void fillGridWithProgress()
    {
        Form form = FindForm();
        MyOverlayFormHolderConfiguration configuration = new MyOverlayFormHolderConfiguration
        {
            Owner = form,
            Use = form != null && form.IsHandleCreated
        };
        using (new MyOverlayFormHolder(configuration))
        {
            fillGrid();
        }
    }

    /// <summary>
    /// Picks the source from the current mode: all articles, nothing when no category is set, or
    /// the selected category's articles.
    /// </summary>
    private void fillGrid()
    {
        if (_isFilterNodeSelected)
        {
            doFillArticlesGridForAll();
        }
        else if (SelectedCategory == null)
        {
            articlesGridControl.DataSource = null;
        }
        else
        {
            doFillArticlesGridForCategory();
        }
        // The shared shop in-memory cache is cleared after each load, including when the grid was
        // just emptied.
        MainHost.Instance.ShopContext.InMemCache.Clear();
        // The pending article is cleared before it is selected, so later reloads don't jump back
        // to it. When no data source is bound, it stays pending for the next fill.
        if (articlesGridControl.DataSource != null && _initialArticleToSelect != null)
        {
            ShopArticleModel articleToSelect = _initialArticleToSelect;
            _initialArticleToSelect = null;
            doSelectArticle(articleToSelect.Id.GetValueOrDefault());
        }
    }

    /// <summary>
    /// GridViewSelectionPreserver keeps the user's selection across the rebinding that happens
    /// inside its scope.
    /// </summary>
    private void doFillArticlesGridForAll()
    {
        using (new GridViewSelectionPreserver(articlesGridView))
        {
            ShopContext shopContext = MainHost.Instance.ShopContext;
            ShopArticleInListController articleController = new ShopArticleInListController(shopContext);
            List<ShopArticleInListModel> articlesForCategory = articleController.GetArticlesInAllCategories().ToList();
            IEnumerable<ShopArticleForCategoryViewModel> articleViewModels = from article in articlesForCategory
                                                                             select article.ToViewModel(_genericImageCachingContext, shopContext, this);
            ShopArticleForCategoryViewModelCollection viewModels = new ShopArticleForCategoryViewModelCollection(articleViewModels.ToList());
            viewModels.SortSimple();
            articlesGridControl.DataSource = viewModels;
        }
    }

    /// <summary>
    /// Only reached with a category set. The 0 fallback matters only if SelectedCategory has no Id.
    /// </summary>
    private void doFillArticlesGridForCategory()
    {
        using (new GridViewSelectionPreserver(articlesGridView))
        {
            ShopContext shopContext = MainHost.Instance.ShopContext;
            int categoryId = SelectedCategory?.Id ?? 0;
            ShopArticleInListController articleController = new ShopArticleInListController(shopContext);
            List<ShopArticleInListModel> articlesForCategory = articleController.GetArticlesInCategory(categoryId);
            IEnumerable<ShopArticleForCategoryViewModel> articleViewModels = from article in articlesForCategory
                                                                             select article.ToViewModel(_genericImageCachingContext, shopContext, this);
            ShopArticleForCategoryViewModelCollection viewModels = new ShopArticleForCategoryViewModelCollection(articleViewModels.ToList());
            viewModels.SortSimple();
            articlesGridControl.DataSource = viewModels;
        }
    }

    /// <summary>
    /// Only reachable while exactly one row is selected, because DoUpdateUI disables the button
    /// otherwise.
    /// </summary>
    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        PerformEditArticle();
    }

    /// <summary>
    /// Asks for confirmation with No as the default button, singular or plural by selection count,
    /// and stops on anything but Yes.
    /// </summary>
    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
        {
            Owner = this,
            Text = ((articlesGridView.SelectedRowsCount == 1) ? "Möchten Sie den Artikel wirklich endgültig löschen?" : "Möchten Sie die Artikel wirklich endgültig löschen?"),
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, "Artikel löschen").SetButtonText(DialogResult.No, Properties.Resources.CancelButton));
        if (result != DialogResult.Yes)
        {
            return;
        }
        using (new WaitCursor(this))
        {
            ShopArticleController articleController = new ShopArticleController(MainHost.Instance.ShopContext);
            // Deleted view models are collected and removed from the bound collection only after
            // the loop. Removing them inside it would shift the row handles that GetSelectedRows
            // returned.
            List<ShopArticleForCategoryViewModel> removedArticles = new List<ShopArticleForCategoryViewModel>();
            int[] selectedRows = articlesGridView.GetSelectedRows();
            foreach (int handle in selectedRows)
            {
                ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
                removedArticles.Add(viewModel);
                articleController.DeleteArticleById(viewModel.ArticleId);
            }
            removedArticles.ForEach(delegate(ShopArticleForCategoryViewModel u)
            {
                ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).Remove(u);
            });
        }
        PerformUpdateUI();
    }

    /// <summary>
    /// Toggles each selected article without asking. Each toggle is wrapped in
    /// ShopStoreHelper.ProtectStore. The row is then reloaded with RefillViewModel and redrawn
    /// through ResetItem on its index in the bound collection.
    /// </summary>
    private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
    {
        ShopContext shopContext = MainHost.Instance.ShopContext;
        ShopArticleController articleController = new ShopArticleController(shopContext);
        int[] selectedRows = articlesGridView.GetSelectedRows();
        foreach (int handle in selectedRows)
        {
            ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
            ShopStoreHelper.ProtectStore(delegate
            {
                articleController.ToggleActive(viewModel.ArticleId);
            });
            viewModel.RefillViewModel(_genericImageCachingContext, shopContext, this);
            ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).ResetItem(((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).IndexOf(viewModel));
        }
        PerformUpdateUI();
    }

    /// <summary>
    /// Focus and selection changes both refresh the buttons and raise SelectedArticleChanged, so
    /// one click can raise the event twice.
    /// </summary>
    private void articlesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        PerformUpdateUI();
        notifySelectedArticleChanged();
    }

    private void articlesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        PerformUpdateUI();
        notifySelectedArticleChanged();
    }

    /// <summary>
    /// A right click inside a row first reduces the selection to that row, so the menu commands act
    /// on it. Clicks outside rows show no menu.
    /// </summary>
    private void articlesGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        GridView view = (GridView)sender;
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view?.CalcHitInfo(e.Point);
        if (view != null && hitInfo != null && hitInfo.InRow)
        {
            view.SafeSelectSingleRow(hitInfo.RowHandle);
            contextPopupMenu.ShowPopup(MousePosition);
        }
    }

    /// <summary>
    /// The UI refresh runs first so buttonEdit.Enabled reflects the current selection; the editor
    /// opens only when exactly one row is selected.
    /// </summary>
    private void articlesGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
        PerformUpdateUI();
        if (buttonEdit.Enabled)
        {
            buttonEdit.PerformClick();
        }
    }

    private void articlesGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    /// <summary>
    /// Rows with a positive ArticleId are drawn in the normal colour when active and in the gray
    /// colour when inactive. The active column is centred and the price column right-aligned.
    /// </summary>
    private void articlesGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
        ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(e.RowHandle);
        int? i = viewModel?.ArticleId;
        if (i.HasValue && i.GetValueOrDefault() > 0)
        {
            e.Appearance.ForeColor = (viewModel.IsActiveBool ? _normalForeColor : _grayForeColor);
            e.Appearance.Options.UseForeColor = true;
        }
        if (e.Column == isActiveGridColumn)
        {
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            e.Appearance.Options.UseTextOptions = true;
        }
        else if (e.Column == priceGridColumn)
        {
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            e.Appearance.Options.UseTextOptions = true;
        }
    }

    /// <summary>
    /// Clones each selected article through ShopArticleCloneController inside one ProtectStore
    /// call. A missing article throws InvalidOperationException. A clone is added to the bound
    /// collection only when it belongs to the shown category. With no category set, cat?.Id yields
    /// null and the comparison is always false, so the all-categories view gets no new rows.
    /// </summary>
    private void buttonDuplicateArticle_ItemClick(object sender, ItemClickEventArgs e)
    {
        ShopContext shopContext = MainHost.Instance.ShopContext;
        ShopArticleController ac = new ShopArticleController(shopContext);
        List<ShopArticleForCategoryViewModel> clones = new List<ShopArticleForCategoryViewModel>();
        ShopCategoryModel cat = SelectedCategory;
        using (new WaitCursor(this, WaitCursorOption.BlockCarateUpdating))
        {
            ShopStoreHelper.ProtectStore(delegate
            {
                int[] selectedRows = articlesGridView.GetSelectedRows();
                foreach (int handle in selectedRows)
                {
                    ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
                    ShopArticleModel article = ac.GetArticleById(viewModel.ArticleId);
                    if (article != null)
                    {
                        ShopArticleCloneController cloneController = new ShopArticleCloneController(shopContext);
                        ShopArticleModel clone = cloneController.CloneArticle(article);
                        ShopCategoryModel[] categoryModels = ac.GetCategoriesForArticle(clone.Id.GetValueOrDefault());
                        if (((IEnumerable<ShopCategoryModel>)categoryModels).Any((ShopCategoryModel c) => c.Id.GetValueOrDefault() == cat?.Id.GetValueOrDefault()))
                        {
                            ShopArticleInListController articleController = new ShopArticleInListController(shopContext);
                            ShopArticleInListModel shopArticleInListModel = articleController.GetArticleInCategory(clone.Id.GetValueOrDefault(), cat?.Id ?? 0);
                            ShopArticleForCategoryViewModel newViewModel = shopArticleInListModel.ToViewModel(_genericImageCachingContext, shopContext, this);
                            ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).Add(newViewModel);
                            clones.Add(newViewModel);
                        }
                    }
                    else
                    {
                        throw new System.InvalidOperationException($"Artikel mit ID {viewModel.ArticleId} nicht gefunden.");
                    }
                }
            });
        }
        // When exactly one clone was added, it is found among the grid rows by reference,
        // selected, and opened in the editor.
        if (clones.Count == 1)
        {
            ShopArticleForCategoryViewModel vm = clones.First();
            for (int i = 0; i < articlesGridView.DataRowCount; i++)
            {
                ShopArticleForCategoryViewModel test = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(i);
                if (test == vm)
                {
                    doSelectArticle(vm.ArticleId);
                    buttonEdit.PerformClick();
                    break;
                }
            }
        }
        // Order positions of the bound models go through OrderPositionHelper with single
        // asynchronous mode, then the collection is re-sorted so clones and edits land in order.
        ShopArticleForCategoryViewModelCollection models = (ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource;
        OrderPositionHelper.EnsureOrderPositionsSet(models, new ZetaAsync.OrderPositionStoreInformation
        {
            PostExecuteCallback = null,
            AsynchronousMode = ZetaAsync.AsynchronousMode.One,
            ShopContext = shopContext
        });
        models.SortSimple();
    }

    /// <summary>
    /// Each assignment, even of the same category, leaves filter mode and reloads the grid behind
    /// the progress overlay. Assignments are ignored in design mode.
    /// </summary>
    public ShopCategoryModel SelectedCategory
    {
        get
        {
            return _selectedCategory;
        }
        set
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                _isFilterNodeSelected = false;
                _selectedCategory = value;
                fillGridWithProgress();
            }
        }
    }

    /// <summary>
    /// Switches to the all-categories view. The category is cleared so fillGrid takes the
    /// all-articles path, and drag and drop is blocked.
    /// </summary>
    public void NotifyFilterNodeSelected()
    {
        _isFilterNodeSelected = true;
        _selectedCategory = null;
        fillGridWithProgress();
    }

    /// <summary>
    /// Returns 0 when nothing is selected. With several rows selected it returns the article of the
    /// first handle that GetSelectedRows reports.
    /// </summary>
    public int SelectedArticleId
    {
        get
        {
            if (articlesGridView.SelectedRowsCount <= 0)
            {
                return 0;
            }
            int[] selectedRowHandles = articlesGridView.GetSelectedRows();
            int handle = selectedRowHandles[0];
            ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
            return viewModel.ArticleId;
        }
    }

    /// <summary>
    /// Needs a selected category and throws otherwise, as in filter mode. The highest order
    /// position is read before the dialog opens, so the new article goes to the end of that list.
    /// Cancelling the dialog stores nothing. The form is disposed when the method returns.
    /// </summary>
    public void PerformNewArticle()
    {
        using ShopArticleEditForm form = new ShopArticleEditForm();
        ShopContext shopContext = MainHost.Instance.ShopContext;
        ShopCategoryModel cat = SelectedCategory;
        if (cat == null)
        {
            throw new InvalidOperationException("Keine Kategorie ausgewählt.");
        }
        ShopArticlesCategoriesController categoriesController = new ShopArticlesCategoriesController(shopContext);
        int oldHighestOrderPosition = categoriesController.GetHighestArticleOrderPositionInCategory(cat);
        ShopArticleModel article = new ShopArticleModel().Initialize(shopContext);
        form.Initialize(article, cat);
        if (form.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }
        ShopArticleController ac = new ShopArticleController(shopContext);
        ShopStoreHelper.ProtectStore(delegate
        {
            ac.Store(article);
        });
        // For example, if the highest position is 7, the article goes to 8. When no link row
        // exists, a new one is made at 7 and then raised to 8 and stored.
        int desiredOrderPosition = oldHighestOrderPosition + 1;
        ShopArticlesCategoriesModel aModel = categoriesController.GetFor(article, cat) ?? new ShopArticlesCategoriesModel
        {
            ArticleId = article.Id.GetValueOrDefault(),
            CategoryId = cat.Id.GetValueOrDefault(),
            OrderPosition = oldHighestOrderPosition
        };
        if (aModel.OrderPosition != desiredOrderPosition)
        {
            aModel.OrderPosition = desiredOrderPosition;
            categoriesController.Store(aModel);
        }
        // The dialog may have removed the article from this category, so it is added to the grid
        // and selected only if it is still linked.
        ShopCategoryModel[] categories = ac.GetCategoriesForArticle(article.Id.GetValueOrDefault());
        if (categories.Any((ShopCategoryModel c) => c.Id.GetValueOrDefault() == cat.Id.GetValueOrDefault()))
        {
            ShopArticleInListController articleController = new ShopArticleInListController(shopContext);
            ShopArticleInListModel shopArticleInListModel = articleController.GetArticleInCategory(article.Id.GetValueOrDefault(), cat.Id.GetValueOrDefault());
            ShopArticleForCategoryViewModel viewModel = shopArticleInListModel.ToViewModel(_genericImageCachingContext, shopContext, this);
            ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).Add(viewModel);
            doSelectArticle(article.Id.GetValueOrDefault());
        }
        articlesGridView.EnsureRowAutoHeightRefreshed();
        PerformUpdateUI();
    }

    /// <summary>
    /// Clears the focus and selection first so that at most the matching row ends up selected. With
    /// no match, nothing is selected. Only rows in the current view are searched, so a row hidden
    /// by the search filter is not found.
    /// </summary>
    private void doSelectArticle(int articleId)
    {
        articlesGridView.FocusedRowHandle = -1;
        articlesGridView.ClearSelection();
        for (int i = 0; i < articlesGridView.RowCount; i++)
        {
            ShopArticleForCategoryViewModel vm = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(i);
            if (vm.ArticleId == articleId)
            {
                articlesGridView.FocusedRowHandle = i;
                articlesGridView.SelectRow(i);
                articlesGridView.MakeRowVisible(i);
                break;
            }
        }
    }

    /// <summary>
    /// Opens the first selected row. There must be at least one selection, or indexing the empty
    /// handle array fails. An article missing from the store throws; a cancelled dialog stores
    /// nothing.
    /// </summary>
    public void PerformEditArticle()
    {
        int handle = articlesGridView.GetSelectedRows()[0];
        ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
        ShopContext shopContext = MainHost.Instance.ShopContext;
        ShopArticleController controller = new ShopArticleController(shopContext);
        ShopArticleModel am = controller.GetArticleById(viewModel.ArticleId);
        if (am == null)
        {
            throw new InvalidOperationException("Artikel nicht gefunden.");
        }
        using ShopArticleEditForm form = new ShopArticleEditForm();
        form.Initialize(am);
        if (form.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }
        ShopStoreHelper.ProtectStore(delegate
        {
            new ShopArticleController(shopContext).Store(am);
        });
        viewModel.ArticleId = am.Id.GetValueOrDefault();
        ShopCategoryModel[] categories = controller.GetCategoriesForArticle(am.Id.GetValueOrDefault());
        // Outside filter mode, an article no longer linked to the shown category drops out of the
        // list. Otherwise its row is reloaded and redrawn in place.
        if (!_isFilterNodeSelected && categories.None((ShopCategoryModel c) => c.Id.GetValueOrDefault() == SelectedCategory?.Id.GetValueOrDefault()))
        {
            ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).Remove(viewModel);
        }
        else
        {
            viewModel.RefillViewModel(_genericImageCachingContext, shopContext, this);
            ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).ResetItem(((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).IndexOf(viewModel));
        }
        articlesGridView.EnsureRowAutoHeightRefreshed();
        PerformUpdateUI();
        ShopArticleForCategoryViewModelCollection models = (ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource;
        OrderPositionHelper.EnsureOrderPositionsSet(models, new ZetaAsync.OrderPositionStoreInformation
        {
            PostExecuteCallback = null,
            AsynchronousMode = ZetaAsync.AsynchronousMode.One,
            ShopContext = shopContext
        });
        models.SortSimple();
    }

    /// <summary>
    /// After the import, the whole grid is reloaded because the number of new articles isn't known
    /// here.
    /// </summary>
    public void PerformImportArticles(ShopCategoryModel category)
    {
        HeadstartArticleImporter.Import(category);
        fillGridWithProgress();
    }

    /// <summary>
    /// Called before the grid is filled so the next fill can select the given article. Turning off
    /// hot tracking in select mode removes the hover highlight.
    /// </summary>
    public void Initialize(ShopArticleModel initialArticleToSelect, bool selectMode)
    {
        _initialArticleToSelect = initialArticleToSelect;
        _selectMode = selectMode;
        if (_selectMode)
        {
            articlesGridView.WantHotTrack = false;
        }
    }

    /// <summary>
    /// In select mode a double click accepts the dialog with the current selection; otherwise it
    /// does nothing here.
    /// </summary>
    private void articlesGridView_DoubleClick(object sender, EventArgs e)
    {
        if (_selectMode)
        {
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// Index 0 is the clear button; any other button, here the search glyph, searches at once.
    /// </summary>
    private void searchTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Index == 0)
        {
            clearSearch();
        }
        else
        {
            doSearch();
        }
    }

    /// <summary>
    /// Non-blank text schedules doSearch after the system mouse hover time, so fast typing filters
    /// once. Blank or whitespace text clears the filter at once.
    /// </summary>
    private void searchTextEdit_TextChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
        if (searchTextEdit.Text.Trim().Length >= 1)
        {
            _timerController.RunDelayed(10, SystemInformation.MouseHoverTime, doSearch);
        }
        else if (string.IsNullOrWhiteSpace(searchTextEdit.Text))
        {
            clearSearch();
        }
    }

    /// <summary>
    /// Checks the text again because it may have changed before the delayed call ran. The trimmed
    /// text goes to the grid's built-in find filter.
    /// </summary>
    private void doSearch()
    {
        if (string.IsNullOrWhiteSpace(searchTextEdit.Text))
        {
            clearSearch();
        }
        else
        {
            articlesGridView.FindFilterText = searchTextEdit.Text.Trim();
        }
    }

    /// <summary>
    /// Empties both the search box and the grid's find filter, then refreshes the clear and search
    /// buttons.
    /// </summary>
    private void clearSearch()
    {
        searchTextEdit.Text = string.Empty;
        articlesGridView.FindFilterText = string.Empty;
        PerformUpdateUI();
    }

    /// <summary>
    /// Copies values from the main legal entity into the empty fields of the other legal entities,
    /// for each selected article. It does nothing in simple online shop mode or without a
    /// selection. Cancel is the default button.
    /// </summary>
    private void buttonFillEmptyLegalEntityValues_ItemClick(object sender, ItemClickEventArgs e)
    {
        ShopContext shopContext = MainHost.Instance.ShopContext;
        ShopSettingsController shopSettingsController = new ShopSettingsController(shopContext);
        if (shopSettingsController.CalculatedUseSimpleOnlineShop)
        {
            return;
        }
        int selectedCount = articlesGridView.SelectedRowsCount;
        if (selectedCount <= 0)
        {
            return;
        }
        // Builds the quantity phrase for the prompt: the singular for one article, or the count,
        // as in "3 Artikeln", for several.
        string message = ((selectedCount == 1) ? "diesem Artikel" : $"{selectedCount} Artikeln");
        DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
        {
            Owner = this,
            Text = "Sie sind dabei, in " + message + " leere Werte in anderen Mandanten mit denen des Hauptmandanten zu befüllen." + Environment.NewLine + Environment.NewLine + "Möchten Sie fortsetzen?",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.OKCancel,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.OK, "Leere Werte füllen").SetButtonText(DialogResult.Cancel, Properties.Resources.CancelButton));
        if (result != DialogResult.OK)
        {
            return;
        }
        ShopArticleController articleController = new ShopArticleController(shopContext);
        int changeCount = 0;
        int[] selectedRows = articlesGridView.GetSelectedRows();
        foreach (int handle in selectedRows)
        {
            ShopArticleForCategoryViewModel viewModel = (ShopArticleForCategoryViewModel)articlesGridView.GetRow(handle);
            ShopArticleModel article = articleController.GetArticleById(viewModel.ArticleId);
            if (article == null)
            {
                continue;
            }
            // Fill reports whether anything changed; only then is the article stored and its view
            // model refilled and counted. Missing articles are skipped.
            ShopFillMissingLanguagesController fillMissingLanguagesController = new ShopFillMissingLanguagesController(shopContext);
            if (fillMissingLanguagesController.Fill(article))
            {
                ShopStoreHelper.ProtectStore(delegate
                {
                    ((ShopArticleController)articleController).Store(article);
                });
                viewModel.RefillViewModel(_genericImageCachingContext, shopContext, this);
                changeCount++;
            }
        }
        // Chooses between three messages: none changed, one changed, or the count changed. The box
        // closes itself after the short countdown.
        string actualMessage = ((changeCount <= 0) ? "Es wurde nichts geändert (z. B. weil es keine leeren, zu füllenden Werte gab)." : ((changeCount == 1) ? "Erfolgreich geändert." : $"{changeCount} Artikel erfolgreich geändert."));
        MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
        {
            Owner = this,
            Text = actualMessage,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.OK,
            Icon = MessageBoxIcon.Asterisk,
            DefaultButton = MessageBoxDefaultButton.Button1,
            CloseCountDown = MyMessageBoxInformation.DefaultCloseCountDownShort
        });
        PerformUpdateUI();
    }

    /// <summary>
    /// The designer container also owns the bar manager, the popup menu and the behavior manager,
    /// which were constructed with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The columns bind the view model properties Image, Name, Number, Price and
    /// IsActive. The search box's close button comes first and its glyph button second, matching
    /// the indexes used in DoUpdateUI and searchTextEdit_ButtonClick. The popup menu reuses the
    /// same five bar items.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject appearance = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearanceFocused = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreArticlesControl));
        DevExpress.Utils.SerializableAppearanceObject appearance2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearanceDisabled2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearanceFocused2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject appearancePressed2 = new DevExpress.Utils.SerializableAppearanceObject();
        this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
        this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
        this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
        this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.buttonDuplicateArticle = new DevExpress.XtraBars.BarButtonItem();
        this.buttonFillEmptyLegalEntityValues = new DevExpress.XtraBars.BarButtonItem();
        this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
        this.articlesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
        this.articlesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
        this.imageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.imageRepositoryItemEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
        this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        this.valueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.priceGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.isActiveGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.searchTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit.MyButtonEdit();
        this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.articlesGridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.articlesGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageRepositoryItemEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonEdit
        // 
        this.buttonEdit.Caption = "Bearbeiten";
        this.buttonEdit.Id = 15;
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.ItemClick += buttonEdit_ItemClick;
        // 
        // buttonDelete
        // 
        this.buttonDelete.Caption = "Löschen";
        this.buttonDelete.Id = 16;
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.ItemClick += buttonDelete_ItemClick;
        // 
        // buttonSetActiveInactive
        // 
        this.buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
        this.buttonSetActiveInactive.Id = 17;
        this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
        this.buttonSetActiveInactive.ItemClick += buttonSetActiveInactive_ItemClick;
        // 
        // barManager
        // 
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.buttonEdit,
        this.buttonDelete,
        this.buttonSetActiveInactive,
        this.buttonDuplicateArticle,
        this.buttonFillEmptyLegalEntityValues});
        this.barManager.MaxItemId = 20;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new System.Drawing.Size(340, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 332);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new System.Drawing.Size(340, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 332);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(340, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 332);
        // 
        // buttonDuplicateArticle
        // 
        this.buttonDuplicateArticle.Caption = "Duplizieren";
        this.buttonDuplicateArticle.Id = 18;
        this.buttonDuplicateArticle.Name = "buttonDuplicateArticle";
        this.buttonDuplicateArticle.ItemClick += buttonDuplicateArticle_ItemClick;
        // 
        // buttonFillEmptyLegalEntityValues
        // 
        this.buttonFillEmptyLegalEntityValues.Caption = "Leere Mandantenwerte füllen";
        this.buttonFillEmptyLegalEntityValues.Id = 19;
        this.buttonFillEmptyLegalEntityValues.Name = "buttonFillEmptyLegalEntityValues";
        this.buttonFillEmptyLegalEntityValues.ItemClick += buttonFillEmptyLegalEntityValues_ItemClick;
        // 
        // contextPopupMenu
        // 
        this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new LinkPersistInfo(this.buttonEdit),
        new LinkPersistInfo(this.buttonDelete),
        new LinkPersistInfo(this.buttonSetActiveInactive, true),
        new LinkPersistInfo(this.buttonDuplicateArticle),
        new LinkPersistInfo(this.buttonFillEmptyLegalEntityValues)});
        this.contextPopupMenu.Manager = this.barManager;
        this.contextPopupMenu.Name = "contextPopupMenu";
        // 
        // articlesGridControl
        // 
        this.myNormalTablePanel1.SetColumn(this.articlesGridControl, 0);
        this.articlesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.articlesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridControl.Location = new System.Drawing.Point(0, 0);
        this.articlesGridControl.MainView = this.articlesGridView;
        this.articlesGridControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
        this.articlesGridControl.Name = "articlesGridControl";
        this.articlesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.imageRepositoryItemEdit,
        this.repositoryItemMemoEdit1});
        this.myNormalTablePanel1.SetRow(this.articlesGridControl, 0);
        this.articlesGridControl.Size = new System.Drawing.Size(340, 302);
        this.articlesGridControl.TabIndex = 1;
        this.articlesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.articlesGridView});
        // 
        // articlesGridView
        // 
        this.articlesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.Appearance.Row.Options.UseTextOptions = true;
        this.articlesGridView.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.articlesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.articlesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.articlesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.imageGridColumn,
        this.nameGridColumn,
        this.valueGridColumn,
        this.priceGridColumn,
        this.isActiveGridColumn});
        this.articlesGridView.DetailHeight = 297;
        this.articlesGridView.EmptyText = "Keine Elemente";
        this.articlesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.articlesGridView.ForbidGroupRowSelection = true;
        this.articlesGridView.GridControl = this.articlesGridControl;
        this.articlesGridView.GroupFormat = "[#image]{1} {2}";
        this.articlesGridView.HoverMenuIconVisibleColumnIndex = 1;
        this.articlesGridView.Name = "articlesGridView";
        this.articlesGridView.OptionsBehavior.AllowIncrementalSearch = true;
        this.articlesGridView.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
        this.articlesGridView.OptionsBehavior.AutoExpandAllGroups = true;
        this.articlesGridView.OptionsBehavior.Editable = false;
        this.articlesGridView.OptionsCustomization.AllowColumnMoving = false;
        this.articlesGridView.OptionsCustomization.AllowFilter = false;
        this.articlesGridView.OptionsCustomization.AllowGroup = false;
        this.articlesGridView.OptionsCustomization.AllowQuickHideColumns = false;
        this.articlesGridView.OptionsDetail.EnableMasterViewMode = false;
        this.articlesGridView.OptionsEditForm.PopupEditFormWidth = 700;
        this.articlesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.articlesGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
        this.articlesGridView.OptionsSelection.EnableAppearanceHideSelection = false;
        this.articlesGridView.OptionsSelection.MultiSelect = true;
        this.articlesGridView.OptionsSelection.UseIndicatorForSelection = false;
        this.articlesGridView.OptionsView.EnableAppearanceEvenRow = true;
        this.articlesGridView.OptionsView.EnableAppearanceOddRow = true;
        this.articlesGridView.OptionsView.RowAutoHeight = true;
        this.articlesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.articlesGridView.OptionsView.ShowGroupPanel = false;
        this.articlesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        this.articlesGridView.OptionsView.ShowIndicator = false;
        this.articlesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        this.articlesGridView.WantHotTrack = true;
        this.articlesGridView.WantHoverMenuIcon = true;
        this.articlesGridView.NeedShowHoverMenu += articlesGridView_NeedShowHoverMenu;
        this.articlesGridView.SingleClick += articlesGridView_SingleClick;
        this.articlesGridView.RowCellStyle += articlesGridView_RowCellStyle;
        this.articlesGridView.PopupMenuShowing += articlesGridView_PopupMenuShowing;
        this.articlesGridView.SelectionChanged += articlesGridView_SelectionChanged;
        this.articlesGridView.FocusedRowChanged += articlesGridView_FocusedRowChanged;
        this.articlesGridView.DoubleClick += articlesGridView_DoubleClick;
        // 
        // imageGridColumn
        // 
        this.imageGridColumn.Caption = "Bild";
        this.imageGridColumn.ColumnEdit = this.imageRepositoryItemEdit;
        this.imageGridColumn.FieldName = "Image";
        this.imageGridColumn.MaxWidth = 59;
        this.imageGridColumn.MinWidth = 59;
        this.imageGridColumn.Name = "imageGridColumn";
        this.imageGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.imageGridColumn.OptionsColumn.FixedWidth = true;
        this.imageGridColumn.Visible = true;
        this.imageGridColumn.VisibleIndex = 0;
        this.imageGridColumn.Width = 59;
        // 
        // imageRepositoryItemEdit
        // 
        this.imageRepositoryItemEdit.Name = "imageRepositoryItemEdit";
        this.imageRepositoryItemEdit.NullText = " ";
        // 
        // nameGridColumn
        // 
        this.nameGridColumn.Caption = "Name";
        this.nameGridColumn.ColumnEdit = this.repositoryItemMemoEdit1;
        this.nameGridColumn.FieldName = "Name";
        this.nameGridColumn.MinWidth = 17;
        this.nameGridColumn.Name = "nameGridColumn";
        this.nameGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.nameGridColumn.Visible = true;
        this.nameGridColumn.VisibleIndex = 1;
        this.nameGridColumn.Width = 136;
        // 
        // repositoryItemMemoEdit1
        // 
        this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
        // 
        // valueGridColumn
        // 
        this.valueGridColumn.Caption = "Nr.";
        this.valueGridColumn.FieldName = "Number";
        this.valueGridColumn.MinWidth = 9;
        this.valueGridColumn.Name = "valueGridColumn";
        this.valueGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.valueGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this.valueGridColumn.Visible = true;
        this.valueGridColumn.VisibleIndex = 2;
        this.valueGridColumn.Width = 92;
        // 
        // priceGridColumn
        // 
        this.priceGridColumn.AppearanceCell.Options.UseTextOptions = true;
        this.priceGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.priceGridColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.priceGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.priceGridColumn.Caption = "Preis";
        this.priceGridColumn.FieldName = "Price";
        this.priceGridColumn.MinWidth = 17;
        this.priceGridColumn.Name = "priceGridColumn";
        this.priceGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.priceGridColumn.OptionsColumn.FixedWidth = true;
        this.priceGridColumn.Visible = true;
        this.priceGridColumn.VisibleIndex = 3;
        this.priceGridColumn.Width = 87;
        // 
        // isActiveGridColumn
        // 
        this.isActiveGridColumn.AppearanceCell.Options.UseTextOptions = true;
        this.isActiveGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.isActiveGridColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.isActiveGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.isActiveGridColumn.Caption = "Aktiv";
        this.isActiveGridColumn.FieldName = "IsActive";
        this.isActiveGridColumn.MaxWidth = 57;
        this.isActiveGridColumn.MinWidth = 57;
        this.isActiveGridColumn.Name = "isActiveGridColumn";
        this.isActiveGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.isActiveGridColumn.OptionsColumn.FixedWidth = true;
        this.isActiveGridColumn.Visible = true;
        this.isActiveGridColumn.VisibleIndex = 4;
        this.isActiveGridColumn.Width = 57;
        // 
        // searchTextEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.searchTextEdit, 0);
        this.searchTextEdit.Location = new System.Drawing.Point(0, 303);
        this.searchTextEdit.Margin = new System.Windows.Forms.Padding(0);
        this.searchTextEdit.Name = "searchTextEdit";
        this.searchTextEdit.Properties.AllowFocused = false;
        this.searchTextEdit.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.searchTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.searchTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.searchTextEdit.Properties.Appearance.Options.UseFont = true;
        this.searchTextEdit.Properties.Appearance.Options.UseForeColor = true;
        this.searchTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.searchTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.searchTextEdit.Properties.AutoHeight = false;
        this.searchTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearance.Options.UseForeColor = true;
        appearance.Options.UseTextOptions = true;
        appearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearanceDisabled.Options.UseForeColor = true;
        appearanceDisabled.Options.UseTextOptions = true;
        appearanceFocused.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearanceFocused.Options.UseForeColor = true;
        appearanceFocused.Options.UseTextOptions = true;
        appearancePressed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearancePressed.Options.UseForeColor = true;
        appearancePressed.Options.UseTextOptions = true;
        editorButtonImageOptions2.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions2.Image")));
        appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearance2.Options.UseForeColor = true;
        appearance2.Options.UseTextOptions = true;
        appearanceDisabled2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearanceDisabled2.Options.UseForeColor = true;
        appearanceDisabled2.Options.UseTextOptions = true;
        appearanceFocused2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearanceFocused2.Options.UseForeColor = true;
        appearanceFocused2.Options.UseTextOptions = true;
        appearancePressed2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        appearancePressed2.Options.UseForeColor = true;
        appearancePressed2.Options.UseTextOptions = true;
        this.searchTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, true, false, editorButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), appearance, appearanceDisabled, appearanceFocused, appearancePressed, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), appearance2, appearanceDisabled2, appearanceFocused2, appearancePressed2, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
        this.searchTextEdit.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.searchTextEdit.Properties.NullValuePrompt = "Suchen";
        this.searchTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        this.myNormalTablePanel1.SetRow(this.searchTextEdit, 1);
        this.searchTextEdit.Size = new System.Drawing.Size(340, 28);
        this.searchTextEdit.TabIndex = 63;
        this.searchTextEdit.ButtonClick += searchTextEdit_ButtonClick;
        this.searchTextEdit.TextChanged += searchTextEdit_TextChanged;
        // 
        // separatorLine
        // 
        this.separatorLine.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.separatorLine.Location = new System.Drawing.Point(0, 331);
        this.separatorLine.Margin = new System.Windows.Forms.Padding(0);
        this.separatorLine.Name = "separatorLine";
        this.separatorLine.Size = new System.Drawing.Size(340, 1);
        this.separatorLine.TabIndex = 68;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.searchTextEdit);
        this.myNormalTablePanel1.Controls.Add(this.articlesGridControl);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(340, 331);
        this.myNormalTablePanel1.TabIndex = 73;
        // 
        // CoreArticlesControl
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
        this.Controls.Add(this.separatorLine);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "CoreArticlesControl";
        this.Size = new System.Drawing.Size(340, 332);
        this.Load += new System.EventHandler(this.CoreArticlesControl_Load);
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.articlesGridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.articlesGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageRepositoryItemEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Registered with components so the behavior is disposed together with the control.
    /// </summary>
    private void ctorDragDrop()
    {
        _behaviorManager = new MyBehaviorManager(components);
    }

    /// <summary>
    /// Enables reordering inside the grid, with an insert indicator and a drag preview. The three
    /// handlers below decide what a drop does.
    /// </summary>
    private void initializeDragDrop()
    {
        _behaviorManager.Attach<DevExpress.Utils.DragDrop.DragDropBehavior>(articlesGridView, delegate(DevExpress.Utils.DragDrop.DragDropBehavior behavior)
        {
            behavior.Properties.AllowDrop = true;
            behavior.Properties.InsertIndicatorVisible = true;
            behavior.Properties.PreviewVisible = true;
            behavior.BeginDragDrop += articlesGridView_BehaviorBeginDragDrop;
            behavior.DragOver += articlesGridView_BehaviorDragOver;
            behavior.DragDrop += articlesGridView_BehaviorDragDrop;
        });
    }

    /// <summary>
    /// The all-categories view has no single order to change, so dragging is refused there.
    /// </summary>
    private void articlesGridView_BehaviorBeginDragDrop(object sender, DevExpress.Utils.DragDrop.BeginDragDropEventArgs e)
    {
        if (_isFilterNodeSelected)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// In filter mode the drag shows no insert indicator and no move action.
    /// </summary>
    private void articlesGridView_BehaviorDragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
    {
        DevExpress.XtraGrid.Views.Grid.DragOverGridEventArgs args = DevExpress.XtraGrid.Views.Grid.DragOverGridEventArgs.GetDragOverGridEventArgs(e);
        if (_isFilterNodeSelected)
        {
            args.Handled = true;
            e.InsertType = DevExpress.Utils.DragDrop.InsertType.None;
            args.Action = DevExpress.Utils.DragDrop.DragDropActions.None;
            args.Cursor = Cursors.Default;
            return;
        }
        // The grid's default hit testing runs first. Scroll or copy actions are then turned into a
        // move, so holding Ctrl never suggests copying. The computed insert position, action and
        // cursor are copied back to the behaviour's arguments.
        e.Default();
        if (args.Action.HasFlag(DevExpress.Utils.DragDrop.DragDropActions.Scroll) || args.Action.HasFlag(DevExpress.Utils.DragDrop.DragDropActions.Copy))
        {
            args.Action = DevExpress.Utils.DragDrop.DragDropActions.Move;
            args.Cursor = Cursors.Arrow;
        }
        e.InsertType = args.InsertType;
        e.InsertIndicatorLocation = args.InsertIndicatorLocation;
        e.Action = args.Action;
        Cursor.Current = args.Cursor;
        args.Handled = true;
        Trace.TraceInformation($"[DragOver] Action = {args.Action}, insert type = {args.InsertType}, " + $"insert indicator location = {args.InsertIndicatorLocation}, insert indicator size = {args.InsertIndicatorSize}.");
    }

    /// <summary>
    /// Only drops within this same grid view reorder anything. When several rows are dragged, only
    /// the first is moved.
    /// </summary>
    private void articlesGridView_BehaviorDragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
    {
        if (_isFilterNodeSelected)
        {
            return;
        }
        DevExpress.XtraGrid.Views.Grid.DragDropGridEventArgs args = DevExpress.XtraGrid.Views.Grid.DragDropGridEventArgs.GetDragDropGridEventArgs(e);
        Trace.TraceInformation($"[DragDrop] Action = {args.Action}, insert type = {args.InsertType}, " + $"target row handle = {args.HitInfo.RowHandle}.");
        MyGridView target = (MyGridView)e.Target;
        MyGridView source = (MyGridView)e.Source;
        if (e.Action != DevExpress.Utils.DragDrop.DragDropActions.None && target == source)
        {
            int[] rows = e.GetData<int[]>();
            int targetRow = args.HitInfo.RowHandle;
            moveRow(rows.First(), targetRow, args.InsertType == DevExpress.Utils.DragDrop.InsertType.Before);
        }
    }

    /// <summary>
    /// Each row's place comes from its fractional OrderPosition, so one row is moved by giving it a
    /// value between its new neighbours, and no other row is stored.
    /// </summary>
    private void moveRow(int sourceRow, int targetRow, bool before)
    {
        // Dropping a row onto itself, or just after the row above it, would leave the order
        // unchanged, so nothing is stored.
        if (sourceRow == targetRow || (!before && sourceRow == targetRow + 1))
        {
            return;
        }
        // The neighbour is the row above for a drop before the target and the row below for a drop
        // after it. A handle outside the list gives null.
        ZetaAsync.IOrderPositionFloat targ = (ZetaAsync.IOrderPositionFloat)articlesGridView.GetRow(targetRow);
        ZetaAsync.IOrderPositionFloat prevTarg = (ZetaAsync.IOrderPositionFloat)articlesGridView.GetRow(targetRow + ((before) ? (-1) : 1));
        ZetaAsync.IOrderPositionFloat source = (ZetaAsync.IOrderPositionFloat)articlesGridView.GetRow(sourceRow);
        // No row under the drop point: the dragged row goes before the current first row, one
        // below its position.
        if (targ == null)
        {
            ZetaAsync.IOrderPositionFloat first = (ZetaAsync.IOrderPositionFloat)articlesGridView.GetRow(0);
            double firstOrderPosition = first.OrderPosition;
            source.OrderPosition = firstOrderPosition - 1.0;
        }
        else
        {
            double orderPosition = targ.OrderPosition;
            if (prevTarg == null)
            {
                // Target at either end of the list: the position steps one past it, minus for
                // before, plus for after. Dropping after a last row at 4 gives 5.
                source.OrderPosition = orderPosition + (double)((!before) ? 1 : (-1));
            }
            else
            {
                double prevTargOrderPosition = prevTarg.OrderPosition;
                // For example, with positions 1, 2, 3, 4, dropping row 3 before row 1 averages 2
                // and 1 to get 1.5, placing it between them.
                double newOrderPosition = (orderPosition + prevTargOrderPosition) / 2.0;
                source.OrderPosition = newOrderPosition;
            }
        }
        // Only the moved row is stored, in single asynchronous mode, with the project instead of
        // the shop context that the other order-position calls pass.
        source.StoreOrderPosition(new ZetaAsync.OrderPositionStoreInformation
        {
            PostExecuteCallback = null,
            AsynchronousMode = ZetaAsync.AsynchronousMode.One,
            WebProject = MainHost.Instance.Project
        });
        ((ShopArticleForCategoryViewModelCollection)articlesGridControl.DataSource).SortSimple();
        // The collection is re-sorted and the grid refreshed so the row appears in its new place
        // before it is found again by its position.
        articlesGridControl.RefreshDataSource();
        articlesGridView.RefreshData();
        articlesGridControl.Refresh();
        // Row handles change after sorting, so the moved row is found by its new position, then
        // focused and scrolled into view.
        int newFocusedRow = findRowByOrderPosition(source.OrderPosition);
        articlesGridView.FocusedRowHandle = newFocusedRow;
        articlesGridView.MakeRowVisible(newFocusedRow);
    }

    /// <summary>
    /// Returns the first row whose position is within 0.001 of the given value, or row 0 when none
    /// matches.
    /// </summary>
    private int findRowByOrderPosition(double orderPosition)
    {
        for (int i = 0; i < articlesGridView.RowCount; i++)
        {
            ZetaAsync.IOrderPositionFloat row = (ZetaAsync.IOrderPositionFloat)articlesGridView.GetRow(i);
            if (Math.Abs(row.OrderPosition - orderPosition) < 0.001)
            {
                return i;
            }
        }
        return 0;
    }
}
