/*
 * Lets the user pick an article style (shown as a widget card) to insert into one area of a web
 * page. Initialize stores the page and area and awaits InitiallyFillLists, which loads the allowed
 * style names and builds the left category list. Choosing a category fills the right-hand grid
 * through fillStylesDetailList, and typing a search term refills it through doApplyFilter. Every
 * path tests styles against the same shared state: _validArticleStyleNames, _allCategoryName,
 * _beautifiedAreaName and _ignoreMarked. A card click closes the dialog with OK, and the caller
 * then reads ArticleStyleToInsert, which returns either the style fixed in _preSelected or the
 * tagged style of the selected card.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Specialized.NewArticle.Infos;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Frontend;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Selection;

/// <summary>
/// Widget selection dialog with category tabs and a card grid.
/// Uses WidgetSelectionControl for the right-hand pane with
/// search, category-tab filtering, and multi-column card rendering.
/// </summary>
public partial class InsertWidgetForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Receives the bitmap of every card created by doHandleStyleToAdd and doApplyFilter, and is
    /// disposed when the form closes, so cards keep their images only until then.
    /// </summary>
    private readonly MemoryStreamBitmapImageHolderCollection _imageHolders =
        new MemoryStreamBitmapImageHolderCollection();

    /// <summary>
    /// Lower-cased name of the catch-all category; an allowed-name entry equal to it admits every
    /// style, just like "*". It is assigned after the early returns in InitiallyFillLists, so it
    /// stays null when zero names or a single concrete name are allowed.
    /// </summary>
    private string _allCategoryName;
    private string _areaName;
    private string _beautifiedAreaName;
    /// <summary>
    /// When true, styles whose ArticleStyle is flagged as an explicit inline-editing style are
    /// dropped from both tab results and search results.
    /// </summary>
    private bool _ignoreMarked;

    private WebPage _page;

    /// <summary>
    /// Non-null when only one style can be chosen; it is set by InitiallyFillLists for a single
    /// concrete name or by GetHasOnlyOneStyleToSelect, and it then takes precedence over the grid
    /// selection.
    /// </summary>
    private ArticleSelectElementInformation _preSelected;
    /// <summary>
    /// Style names allowed for this page area, where "*" admits any style; it is null until
    /// InitiallyFillLists runs, so the Get… methods and the Load handler need Initialize to have
    /// completed first.
    /// </summary>
    private string[] _validArticleStyleNames;

    public InsertWidgetForm()
    {
        InitializeComponent();

        // The handlers are attached only at runtime, so the designer never runs the list or filter
        // logic.
        if (!DesignModeHelper.IsDesignMode)
        {
            rootCategoriesListView.EffectiveListBox.SelectedIndexChanged += rootCategoriesListBox_SelectedIndexChanged;
            styleListView.NeedUpdateUI += styleListView_NeedUpdateUI;
            styleListView.WidgetClick += styleListView_WidgetClick;
            styleListView.FilterChanged += styleListView_FilterChanged;
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
    }

    /// <summary>
    /// Gives the category list a fixed DPI-scaled width of 200 and passes the rest of the form
    /// width to the grid; for example, a 900-pixel form at 100% scaling leaves 700 for the grid.
    /// </summary>
    private void doAdjustSize()
    {
        int totalWidth = Width;
        int styleWidth = totalWidth - HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 200);

        rootCategoriesListView.Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 200);
        rootCategoriesListView.MinimumSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, new Size(200, 0));

        styleListView.ForceResize(styleWidth);
    }

    private void styleListView_NeedUpdateUI(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    /// <summary>
    /// Gets the selected article style after the "OK" button has been pressed.
    /// </summary>
    public RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.IOnPageInsertable ArticleStyleToInsert
    {
        get
        {
            // With nothing preselected, the result comes from the selected card's Tag and is null
            // when no card is selected.
            if (_preSelected == null)
            {
                BaseWidgetInfo selectedWidget = styleListView.GetSelectedWidget();
                return ((ArticleSelectElementInformation)selectedWidget?.Tag)?.ArticleStyle;
            }

            return _preSelected.ArticleStyle;
        }
    }

    private static WidgetSelectionCacheManager widgetStyleSelectionCacheManager
    {
        get { return AppHost.MainHost.Instance.Project.WidgetSelectionCacheManager; }
    }

    /// <summary>
    /// Must be awaited before the form is shown, because the Load handler reads
    /// _validArticleStyleNames.
    /// </summary>
    public async Task Initialize(WebPage page, string areaName, bool ignoreMarked)
    {
        _page = page;
        _areaName = areaName;
        _ignoreMarked = ignoreMarked;
        // The beautified name is the one used in every IsAllowedForArea check and in the search
        // call.
        _beautifiedAreaName = WebArticle.BeautifyAreaName(_areaName);

        await InitiallyFillLists();
    }

    /// <summary>
    /// ESC closes the dialog with Cancel, matching the expected user flow.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Returning true marks Escape as handled, so it does not also reach the grid or the search
        // box.
        if (keyData == Keys.Escape)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            // Hide category tabs when a search is active — the grid shows filtered results
            // across all categories, so the tab strip would be misleading.
            rootCategoriesListView.EffectiveListBox.Visible = !hasFilter;
            // The empty-grid message matches whichever source is filling the grid, either search
            // results or the selected tab.
            styleListView.EmptyText = hasFilter
                ? "Keine Widgets zum Suchbegriff gefunden."
                : "Keine Widgets in dieser Kategorie.";
        }
    }

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        WidgetSelectionCacheManager wscm = widgetStyleSelectionCacheManager;
        _validArticleStyleNames = wscm.GetArticleStyleNamesAllowedForPageInArea(
            _page,
            _areaName,
            false,
            CancellationToken.None);

        int count = _validArticleStyleNames.Length;
        // Zero names leave every list empty, and the Load handler later rejects that case. A
        // single concrete name is resolved straight to _preSelected without building any tabs. A
        // lone "*" or two or more names fall through and build the category list.
        switch (count)
        {
            case 0:
                return;

            case 1 when _validArticleStyleNames[0] != "*":
                _preSelected = wscm.GetStyleByName(_validArticleStyleNames[0], CancellationToken.None);
                return;
        }

        _allCategoryName = WebStyleManager.AllCategoryName?.ToLowerInvariant();

        IEnumerable<WebStyleRootCategory> rootCategories = wscm.GetAllRootStyleCategories(CancellationToken.None);
        // Keeps only the root categories for which the cache manager reports valid styles among
        // the allowed names, and wraps each one for display as a tab.
        List<RootCategoryInfo> rootCategoriesFiltered = rootCategories
            .Select(rootCategory => new
            {
                rootCategory,
                add = wscm.HasValidArticleStylesInRootCategory(
                    rootCategory,
                    _validArticleStyleNames,
                    CancellationToken.None)
            })
            .Where(t => t.add)
            .Select(t => new RootCategoryInfo(t.rootCategory.UIName, t.rootCategory))
            .ToList();

        rootCategoriesListView.EffectiveListBox?.Items.AddRange(
            rootCategoriesFiltered
                .Select(cat => new TextTabElement { Tag = cat, Text = cat.GetText() })
                .Cast<object>()
                .ToArray());

        // Selecting the first tab lets the SelectedIndexChanged handler load that tab's widgets
        // into the grid.
        if (rootCategoriesListView.EffectiveListBox?.ItemCount > 0)
        {
            rootCategoriesListView.EffectiveListBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Sorts the tab's styles into one bucket per child category (see doHandleStyleToAdd), orders
    /// the buckets and flattens them into cards; a null category yields an empty grid.
    /// </summary>
    private void fillStylesDetailList(WebStyleRootCategory categoryInfo)
    {
        List<BaseCategoryInfo> categoriesToAdd = new List<BaseCategoryInfo>();

        if (categoryInfo != null)
        {
            IEnumerable<ArticleSelectElementInformation> styles =
                widgetStyleSelectionCacheManager.GetStylesForRootCategory(
                    categoryInfo,
                    CancellationToken.None);

            styles.ForEach(s => doHandleStyleToAdd(categoriesToAdd, s));
        }

        // Sort categories by their OrderPosition, then by name.
        var allCategories = widgetStyleSelectionCacheManager.GetAllRootStyleCategories(CancellationToken.None).SelectMany(r => r.ChildCategories);

        // Each bucket takes the OrderPosition of the child category, across all roots, whose
        // internal name matches; buckets with no match get 0.
        categoriesToAdd.ForEach(c =>
        {
            ArticleSelectElementInformation info = (ArticleSelectElementInformation)c.Tag;
            var category = allCategories.FirstOrDefault(
                cat => cat.InternalName == info.CategoryInternalName);
            c.OrderPosition = category?.OrderPosition ?? 0;
        });

        // Buckets sort by position and then by caption, ignoring case; for example, (2,"Text"),
        // (0,"Bilder") and (2,"Listen") come out as Bilder, Listen, Text. Cards inside a bucket
        // keep the order in which they were added.
        categoriesToAdd.Sort((x, y) =>
        {
            int compareValue = x.OrderPosition.CompareTo(y.OrderPosition);
            return compareValue != 0 ? compareValue : x.Text.CompareNoCase(y.Text);
        });

        // Flatten all categories into a single sorted list of BaseWidgetInfo for the new control.
        BaseWidgetInfo[] widgets = categoriesToAdd
            .SelectMany(c => c.Items, (_, itemInfo) => new BaseWidgetInfo
            {
                Text = itemInfo.Text,
                BitmapImage = itemInfo.BitmapImage,
                SvgImage = itemInfo.SvgImage,
                Tag = itemInfo.Tag
            })
            .ToArray();

        // The scroll position is reset before the cards are replaced, so a new tab always starts
        // at its first row.
        styleListView.ImmediatelyScrollToTop();
        styleListView.AddWidgets(widgets);
    }

    private void doApplyFilter(string filterText)
    {
        // Search spans all styles and ignores the selected tab. Results are limited to the allowed
        // style names for this area and respect the inline-edit flag.
        IEnumerable<ArticleSelectElementInformation> styles =
            widgetStyleSelectionCacheManager.GetAllStylesBySearchTerm(
                filterText,
                _beautifiedAreaName,
                CancellationToken.None);

        // Applies the same name, area and inline-edit tests as doHandleStyleToAdd, but without
        // grouping, so cards appear in the order the search returns them.
        BaseWidgetInfo[] widgets = styles.Where(
            style => _validArticleStyleNames.Any(
                         it =>
                             (it == "*" || it == _allCategoryName
                                        || style.Name == it)
                             && style.IsAllowedForArea(_beautifiedAreaName))
                     && !(_ignoreMarked && style.ArticleStyle?.IsExplicitInlineEditingStyle is true))
            .Select(style => new BaseWidgetInfo
        {
            Text = style.UIName,
            BitmapImage = _imageHolders.Add(style.BitmapImage),
            SvgImage = style.SvgImage?.Bytes,
            Tag = style
        }).ToArray();

        styleListView.AddWidgets(widgets);
    }

    /// <summary>
    /// Uses the same name and area test as the grid and also requires IsStyleQuantityAllowedForArea
    /// to accept the style on this page; its count decides whether GetHasOnlyOneStyleToSelect can
    /// preselect a style.
    /// </summary>
    private ArticleSelectElementInformation[] getEffectiveStylesThatAreAllowed(
        IEnumerable<ArticleSelectElementInformation> styles)
    {
        return
        [
            .. styles.Where(
                style => _validArticleStyleNames.Any(
                    it =>
                        (it == "*"
                         || it == _allCategoryName
                         || style.Name == it)
                        && style.IsAllowedForArea(_beautifiedAreaName)
                        && ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(
                            style.ArticleStyle,
                            _beautifiedAreaName,
                            _page)))
        ];
    }

    private void doHandleStyleToAdd(
        ICollection<BaseCategoryInfo> categoriesToAdd,
        ArticleSelectElementInformation articleSelectInformation)
    {
        // A style passes if any allowed entry is "*", the catch-all name or its own Name, and the
        // style is allowed in the area; for example, with ["Text","Bild"] a style named "Video" is
        // rejected.
        bool isValid = _validArticleStyleNames.Any(
            it =>
                (it == "*" || it == _allCategoryName
                           || articleSelectInformation.Name == it)
                && articleSelectInformation.IsAllowedForArea(_beautifiedAreaName));

        if (!isValid)
        {
            return;
        }

        // Ignore ArticleStyles marked for Inline-Edit
        if (_ignoreMarked && articleSelectInformation.ArticleStyle?.IsExplicitInlineEditingStyle is true)
        {
            return;
        }

        // Buckets are keyed by child-category internal name; the first style seen for a category
        // becomes the bucket's Tag and supplies its caption.
        BaseCategoryInfo category = categoriesToAdd.FirstOrDefault(
            c => ((ArticleSelectElementInformation)c.Tag).CategoryInternalName == articleSelectInformation.
                CategoryInternalName);
        if (category == null)
        {
            category = new BaseCategoryInfo
            {
                Tag = articleSelectInformation, Text = articleSelectInformation.CategoryUIName
            };
            categoriesToAdd.Add(category);
            category.Items = [];
        }

        // Items is an array, so each addition copies it to a list, appends the new item and
        // assigns a new array back.
        List<BaseItemInfo> list = category.Items.ToList();
        list.Add(
            new BaseItemInfo
            {
                Text = articleSelectInformation.UIName,
                BitmapImage = _imageHolders.Add(articleSelectInformation.BitmapImage),
                SvgImage = articleSelectInformation.SvgImage?.Bytes,
                Tag = articleSelectInformation,
                OrderPosition = articleSelectInformation.OrderPosition
            });

        category.Items = list.ToArray();
    }

    /// <summary>
    /// Sizes the form for the monitor that shows the main window, fills the controls and then
    /// checks that a choice is actually needed; any failure is reported, not thrown.
    /// </summary>
    private async void InsertWidgetForm_Load(object sender, EventArgs e)
    {
        try
        {
            MainShellForm mainForm = AppHost.MainHost.Instance.ApplicationContext.MainForm;
            Screen monitorWorkaroundMainForm = Screen.FromControl(mainForm);

            Rectangle wa = monitorWorkaroundMainForm.WorkingArea;
            Size size = wa.Size;

            // Each row holds a minimum working-area width, the share of that width allowed for the
            // form and a horizontal zoom percent. The last row whose minimum is at most the screen
            // width wins; for example, 1550 selects the 1500 row (99%, 75), and widths below 1200
            // fall back to the first row.
            List<Tuple<int, float, int>> ratios =
            [
                new Tuple<int, float, int>(1200, 0.99f, 90),
                new Tuple<int, float, int>(1500, 0.99f, 75),
                new Tuple<int, float, int>(1600, 0.95f, 60)
            ];

            (_, float maxWidthParts, int maxZoomHorizontal) =
                ratios.LastOrDefault(t => t.Item1 <= size.Width) ?? ratios.First();

            var ri = new RestoreInformation
            {
                RespectWindowRatio = false,
                SuggestZoomPercentHorizontal = maxZoomHorizontal,
                SuggestZoomPercentVertical = 90,
                ZoomOrientation = ZoomOrientation.Both,
                MaxZoomPixelHorizontal = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                    this,
                    (int)(size.Width * maxWidthParts)),
                MaxZoomPixelVertical = (int)(size.Height * 0.95f)
            };

            WinFormsPersistanceHelper.ZoomForm(this, ri);

            // The width is set to a DPI-scaled 900 after zooming, and only then is the form
            // centered and the panes divided.
            Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 900);

            CenterToParent();

            doAdjustSize();

            await FillItemToControls();

            // need at least 2 entries in _validArticleStyleNames to see the panel
            if (_validArticleStyleNames.Length == 0
                || (_validArticleStyleNames.Length == 1 && _validArticleStyleNames[0] != "*"))
            {
                // The exception is caught below and reported, and the focus and UI update steps
                // that follow it are then skipped.
                throw new ZpMainException("Article style dialog not available when only 0 or 1 article styles are selectable.");
            }

            styleListView.Focus();
            styleListView.Select();

            PerformUpdateUI();
        }
        catch (Exception ex)
        {
            AppHost.MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void InsertWidgetForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Disposes the image-holder collection created for the cards.
        _imageHolders.Dispose();
    }

    public bool GetHasNoArticleStylesToSelect()
    {
        return _validArticleStyleNames.Length == 0;
    }

    /// <summary>
    /// Returns true for a single concrete allowed name. Otherwise it looks at the tabs: with one
    /// tab, it counts that tab's allowed styles; with two tabs whose first has no root category, it
    /// counts the second tab's. Exactly one allowed style is stored in _preSelected as a side
    /// effect.
    /// </summary>
    public bool GetHasOnlyOneStyleToSelect()
    {
        if (_validArticleStyleNames.Length == 1 && _validArticleStyleNames[0] != "*")
        {
            return true;
        }

        // Zero tabs, or three or more, always give false.
        switch (rootCategoriesListView.EffectiveListBox.ItemCount)
        {
            case 1:
            {
                object item = rootCategoriesListView.EffectiveListBox.Items[0];
                var cat = ((TextTabElement)item).Tag as RootCategoryInfo;
                if (cat == null)
                {
                    return false;
                }

                IEnumerable<ArticleSelectElementInformation> styles
                    = widgetStyleSelectionCacheManager.GetStylesForRootCategory(
                        cat.RootCategory,
                        CancellationToken.None);
                ArticleSelectElementInformation[] allowedStyles = getEffectiveStylesThatAreAllowed(styles);
                if (allowedStyles.Length == 1)
                {
                    _preSelected = allowedStyles[0];
                    return true;
                }

                return false;
            }

            case 2:
            {
                object item = rootCategoriesListView.EffectiveListBox.Items[0];
                var c = ((TextTabElement)item).Tag as RootCategoryInfo;
                // This case applies only when the first tab carries no root category; a first tab
                // with a real category returns false.
                if (c?.RootCategory == null)
                {
                    item = rootCategoriesListView.EffectiveListBox.Items[1];
                    var cat = ((TextTabElement)item).Tag as RootCategoryInfo;
                    if (cat == null)
                    {
                        return false;
                    }

                    IEnumerable<ArticleSelectElementInformation> styles
                        = widgetStyleSelectionCacheManager.GetStylesForRootCategory(
                            cat.RootCategory,
                            CancellationToken.None);
                    ArticleSelectElementInformation[] allowedStyles = getEffectiveStylesThatAreAllowed(styles);
                    if (allowedStyles.Length == 1)
                    {
                        _preSelected = allowedStyles[0];
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        return false;
    }

    // When a tab is clicked, load that category's widgets.
    private void rootCategoriesListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        int index = rootCategoriesListView.EffectiveListBox.SelectedIndex;
        var rootCategoryInfo =
            ((TextTabElement)rootCategoriesListView.EffectiveListBox.Items[index]).Tag as RootCategoryInfo;

        if (rootCategoryInfo == null)
        {
            // A tab without root-category info passes null to the grid instead of building cards.
            styleListView.AddWidgets(null);
        }
        else
        {
            WebStyleRootCategory categoryInfo = rootCategoryInfo.RootCategory;
            fillStylesDetailList(categoryInfo);
        }

        PerformUpdateUI();
    }

    // Live filter: typing anywhere in the search box replaces the grid with matching results.
    private void styleListView_FilterChanged(object sender, EventArgs e)
    {
        // The UI is updated first, so the category list's visibility and the empty text already
        // follow the new search state before the grid is refilled.
        PerformUpdateUI();

        if (hasFilter)
        {
            // The term is trimmed before searching; whitespace-only input counts as no filter (see
            // hasFilter).
            doApplyFilter(styleListView.SearchText.Trim());
        }
        else
        {
            // Clearing the search rebuilds the grid from the current tab by reusing the tab
            // handler, which is why it is called with null arguments.
            rootCategoriesListBox_SelectedIndexChanged(null, null);
        }
    }

    private bool hasFilter
    {
        get { return !string.IsNullOrWhiteSpace(styleListView.SearchText); }
    }

    // Single click on a card: take it as confirmation and close (same as clicking OK).
    private void styleListView_WidgetClick(object sender, EventArgs e)
    {
        highLevelHandleOK();
    }

    /// <summary>
    /// After closing with OK, the caller reads ArticleStyleToInsert to obtain the chosen style.
    /// </summary>
    private void highLevelHandleOK()
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    // Restore keyboard focus when the form becomes active so ↑↓ navigation works right away.
    private void InsertWidgetForm_Shown(object sender, EventArgs e)
    {
        styleListView.SelectAndFocus();
    }
}
