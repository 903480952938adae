/*
 * Searches the project's pages and their items (articles) for a text and lists the matches in a
 * grid, from which the user picks one page or article to go to. A click on the search button
 * copies the control values into a SearchInfo and starts a BackgroundWorker. On the worker thread
 * the search builds SQL for the chosen target and scope and runs it through the project's
 * DataQuerier. It then filters the rows in memory and sends each match back with ReportProgress,
 * and the UI thread appends it to a static BindingList that the grid is bound to. A small state
 * machine (_state) tracks idle, running and cancelling, and DoUpdateUI turns it into enabled and
 * visible controls. Static caches keep folder names, page paths, the last results and the
 * collapsed state across instances of the form.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data;
using NorvoFen.Data.Caching;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using DevExpress.Data;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Tools.SearchAndReplace
{
    /// <summary>
    /// Dialog form that searches pages and articles. Before it loads, callers may set the scope
    /// with InitializeWithProjectFolder or InitializeWithPage and a start text with
    /// SetInitialSearchText. After it closes with OK they read SelectedPageID and
    /// SelectedArticleID. The scope must be set before Load, because InitiallyFillLists decides
    /// from it which scope entries to offer.
    /// </summary>
    public class SearchFindForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Snapshot of the control values, taken on the UI thread and passed as the worker argument
        /// so the background search never reads controls. In substring mode doSearchSubstring
        /// rewrites SearchFor in place with SQL escaping, so the object is not reusable after a
        /// search.
        /// </summary>
        private sealed class SearchInfo
        {
            public string SearchFor { get; set; }
            public SearchInType SearchIn { get; set; }
            public SearchWhatType SearchWhat { get; set; }
            public SearchWithType SearchWith { get; set; }
            public bool SearchCaseSensitive { get; set; }
            public bool SearchWholeWords { get; set; }
            public bool SearchMoreFields { get; set; }
        }

        /// <summary>
        /// Scope of the search. Globally adds no WHERE restriction, CurrentProjectFolder filters on
        /// [Page].[ProjectFolderID], CurrentPageAndChilds uses an IN list of page IDs, and
        /// CurrentPage compares [Page].[ID] with a single ID.
        /// </summary>
        private enum SearchInType
        {
            Globally,
            CurrentProjectFolder,
            CurrentPageAndChilds,
            CurrentPage,
        }

        /// <summary>
        /// Target of the search. ArticlesAndPages and Articles left-join the item table and get one
        /// row per item. Pages reads only [Page] and gets one row per page, with no item name or ID
        /// columns.
        /// </summary>
        private enum SearchWhatType
        {
            ArticlesAndPages,
            Pages,
            Articles,
        }

        /// <summary>
        /// Substring runs LIKE conditions in SQL with TOP 50 and then post-filters only when case
        /// or whole-word options are set. RegEx loads every row in scope with no limit and matches
        /// each one in memory.
        /// </summary>
        private enum SearchWithType
        {
            Substring,
            RegEx,
        }

        /// <summary>
        /// One grid row. The page and item fields are filled from a result row on the worker
        /// thread. The folder and path texts are computed on first read and backed by static caches
        /// shared by all items, so many rows from the same folder or page cost one lookup.
        /// </summary>
        private sealed class SearchResultItem
        {
            private string _displayTextProjectFolder;
            private string _displayTextPath;

            /// <summary>
            /// The three flags drive the row colouring in resultGridView_RowCellStyle; for the
            /// Pages target ArticleIsActive holds the page's own Active value.
            /// </summary>
            public bool PageIsActive { get; set; }
            public bool ArticleIsActive { get; set; }
            public bool PageIsVisible { get; set; }
            public int PageID { get; set; }
            /// <summary>
            /// Stays 0 when the query has no item columns (Pages target); buttonGoto_Click still
            /// copies it to SelectedArticleID.
            /// </summary>
            public int ArticleID { get; set; }

            public string DisplayTextPage { get; set; }
            public string DisplayTextArticle { get; set; }

            /// <summary>
            /// Finds the page's project folder and reads its name from _projectFolderIDToNameMap.
            /// On a miss it takes the folder's Name and stores it under the folder ID. Example: the
            /// first item in folder 7 named "Main" stores 7 -&gt; "Main", and later items in folder
            /// 7 read it from the map. When the page cannot be found, the value from any earlier
            /// read, or null, is returned.
            /// </summary>
            public string DisplayTextProjectFolder
            {
                get
                {
                    var webPage = MainHost.Instance.Project.PageManager.GetPageByID(PageID);
                    WebProjectFolder projectFolder = webPage?.ProjectFolder;
                    if (projectFolder != null)
                    {
                        _displayTextProjectFolder = CollectionHelper.GetDictionaryString(
                            _projectFolderIDToNameMap, projectFolder.ID);
                    }
                    // An empty cached name also counts as a miss here, so the folder's Name is
                    // read again and written back.
                    if (string.IsNullOrEmpty(_displayTextProjectFolder))
                    {
                        if (projectFolder == null)
                        {
                            var page = MainHost.Instance.Project.PageManager.GetPageByID(PageID);
                            projectFolder = page?.ProjectFolder;
                        }
                        if (projectFolder != null)
                        {
                            _displayTextProjectFolder = projectFolder.Name ?? string.Empty;
                            _projectFolderIDToNameMap[projectFolder.ID] = projectFolder.Name ?? string.Empty;
                        }
                    }
                    return _displayTextProjectFolder;
                }
            }

            /// <summary>
            /// Reads the path from _pageIDToPathMap keyed by PageID, and on a miss builds it from
            /// the page names that GetPathToRootPagesIgnoreProjectFolders returns, joined with "/"
            /// in the order returned. Example: pages Home, Products and Shoes give
            /// "Home/Products/Shoes". An empty path is stored but still counts as a miss on the
            /// next read, so it is rebuilt each time.
            /// </summary>
            public string DisplayTextPath
            {
                get
                {
                    _displayTextPath = CollectionHelper.GetDictionaryString(_pageIDToPathMap, PageID);
                    if (string.IsNullOrEmpty(_displayTextPath))
                    {
                        var pages = MainHost.Instance.Project.PageManager.GetPathToRootPagesIgnoreProjectFolders(PageID);
                        string sb = string.Empty;
                        foreach (WebPage page in pages)
                        {
                            // The separator goes only between names, so a single page gives its
                            // bare name with no slash.
                            if (!string.IsNullOrEmpty(sb))
                            {
                                sb += "/";
                            }
                            sb += page.Name;
                        }
                        _displayTextPath = sb;
                        _pageIDToPathMap[PageID] = sb;
                    }
                    return _displayTextPath;
                }
            }

            /// <summary>
            /// Called by fillTableToResultList on the worker thread before the item is reported.
            /// The path lookup and its cache write therefore happen off the UI thread, and the
            /// grid's later read of DisplayTextPath finds the cached value.
            /// </summary>
            public void Calculate()
            {
                string temp = DisplayTextPath;
                temp = DisplayTextPath;
            }
        }

        /// <summary>
        /// Folder ID to folder name, shared by all form instances and written from the worker
        /// thread and the UI thread, hence the concurrent dictionary. This class never removes
        /// entries.
        /// </summary>
        private static readonly ConcurrentDictionary<int, string> _projectFolderIDToNameMap =
            new ConcurrentDictionary<int, string>();

        /// <summary>
        /// Page ID to slash-joined path, filled by DisplayTextPath. It is static and concurrent for
        /// the same reasons as the folder map, and this class never removes entries from it either.
        /// </summary>
        private static readonly ConcurrentDictionary<int, string> _pageIDToPathMap =
            new ConcurrentDictionary<int, string>();

        /// <summary>
        /// Static, so the results of the last search stay after the form closes and reappear when
        /// it opens again, because InitiallyFillLists binds the grid to this list. Only doSearch()
        /// clears it, and items are added only on the UI thread from the ProgressChanged handler.
        /// </summary>
        private static readonly BindingList<SearchResultItem> _lastSearchResultItems =
            new BindingList<SearchResultItem>();

        /// <summary>
        /// Transitions: Initial, Cancelled or Finished go to Running on a search click. Running
        /// goes to Finished in RunWorkerCompleted, or to Canceling on a second click and then to
        /// Cancelled once the worker has stopped. DoUpdateUI treats Initial, Cancelled and Finished
        /// alike as idle.
        /// </summary>
        private enum StateMachineState
        {
            Initial,
            Running,
            Canceling,
            Cancelled,
            Finished
        }

        private WebPage _selectedPage;
        private WebProjectFolder _selectedProjectFolder;
        /// <summary>
        /// Static, so the expanded or collapsed state of the options panel carries over to the next
        /// form. It starts true, and because the designer tags the button "expanded", the first
        /// Load calls toggleExpand and collapses the panel.
        /// </summary>
        private static bool _initiallyCollapsed = true;
        /// <summary>
        /// The expand state lives only in the button's Tag string; toggleExpand switches it between
        /// "expanded" and "collapsed", and any other value reads as collapsed.
        /// </summary>
        private bool isExpanded => buttonExpandCollapse.Tag as string == "expanded";

        /// <summary>
        /// Defaults to Initial. The search click handler and RunWorkerCompleted are the only places
        /// that change it, and both run on the UI thread.
        /// </summary>
        private StateMachineState _state;
        public int SelectedArticleID { get; private set; }
        public int SelectedPageID { get; private set; }
        /// <summary>
        /// Holds the designer margin of the grid, taken in the constructor before any collapse sets
        /// it to zero, so that toggleExpand can put it back when expanding.
        /// </summary>
        private readonly Padding _initialGridMargin;
        /// <summary>
        /// Set by SetInitialSearchText and read once in searchForm_Shown to start a search without
        /// a click.
        /// </summary>
        private bool _autoSearch;

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker scanningBackgroundWorker;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonSearch;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGoto;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClose;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.HistoryComboBox searchForComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit searchMoreFieldsCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit wholeWordsCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit caseSensitiveCheckBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit searchWithComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit searchWhatComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit searchInComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label4;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl lineUserControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyLoadingLightSmallPictureBox myLoadingDarkSmallPictureBox1;
        protected NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton buttonExpandCollapse;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl resultGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView resultGridView;
        private DevExpress.XtraGrid.Columns.GridColumn projectFolderGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pageGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn elementGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn pathGridColumn;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myNormalTablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;

        /// <summary>
        /// At run time it also reads the grid setting for the main panel, stores the grid margin,
        /// initialises the grid view and shows the folder column only when the project has more
        /// than one project folder.
        /// </summary>
        public SearchFindForm()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                this.myNormalTablePanel1.ShowGrid =
                    FieldCreationImplTablePanel.ConfigShowGridTyped();
                // This must run before searchForm_Load calls toggleExpand, which can set the
                // margin to 0.
                _initialGridMargin = resultGridControl.Margin;

                this.resultGridView.Init();
                projectFolderGridColumn.Visible =
                    MainHost.Instance.Project.PageManager.ProjectFolderCount() > 1;
            }
        }

        /// <summary>
        /// True after InitializeWithProjectFolder was called with a folder; InitiallyFillLists uses
        /// it to offer the CurrentProjectFolder scope.
        /// </summary>
        private bool isProjectFolderSelected => _selectedProjectFolder != null;

        private bool isPageSelected => _selectedPage != null;

        /// <summary>
        /// 0 when no page was set; the CurrentPage scope is offered only with a selected page, so
        /// its SQL normally gets a real ID.
        /// </summary>
        private int currentPageID => _selectedPage?.ID ?? 0;
        /// <summary>
        /// Uses the explicit folder first, then the folder of the selected page, then 0. Example:
        /// after only InitializeWithPage for a page in folder 7 the value is 7, so the folder scope
        /// searches that page's folder.
        /// </summary>
        private int currentProjectFolderID => _selectedProjectFolder?.ID ?? _selectedPage?.ProjectFolderID ?? 0;

        /// <summary>
        /// Recomputed on every read, on the worker thread during a search. A selected folder wins
        /// over a selected page: it gives all active, non-dirty pages below the folder. Otherwise
        /// it gives the same kind of descendants of the page plus the page itself. With neither
        /// selected the list is empty.
        /// </summary>
        private IEnumerable<int> currentPageAndChildIDs
        {
            get
            {
                var result = new IntCollection();
                if (_selectedProjectFolder != null)
                {
                    var list = MainHost.Instance.Project.PageManager.GetAllChildPageIDsDeep(
                        _selectedProjectFolder.ID, PageActiveMode.Active, PageDirtyMode.NonDirty, 
                        StoreInformation.All);

                    // A null or empty result from the page manager just leaves the list empty.
                    if (list != null && list.Count > 0)
                    {
                        result.AddRange(list);
                    }
                }
                else if (_selectedPage != null)
                {
                    var list = MainHost.Instance.Project.PageManager.GetAllChildPageIDsDeep(
                        _selectedPage.ID, PageActiveMode.Active, PageDirtyMode.NonDirty, StoreInformation.All);
                    
                    if (list != null && list.Count > 0)
                    {
                        result.AddRange(list);
                    }
                    // The selected page is appended after its descendants without the active and
                    // dirty filters that apply to them, so the scope always contains the page
                    // itself.
                    result.Add(_selectedPage.ID);
                }
                return result;
            }
        }

        /// <summary>
        /// Flips the options panel. Collapsing hides the panel's row in the parent table and sets
        /// the grid margin to 0 so the grid moves up. Expanding shows the row again and restores
        /// the stored margin. The static flag is updated each time so the next form opens the same
        /// way.
        /// </summary>
        private void toggleExpand()
        {
            if (isExpanded)
            {
                _initiallyCollapsed = true;
                buttonExpandCollapse.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniPlus;
                buttonExpandCollapse.Tag = "collapsed";
                myNormalTablePanel2.SetParentTablePanelRowVisibility(false, true);
                resultGridControl.Margin = new Padding(0);
            }
            else
            {
                _initiallyCollapsed = false;
                buttonExpandCollapse.ImageOptions.SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainResourcesHolder.MiniMinus;
                buttonExpandCollapse.Tag = "expanded";
                myNormalTablePanel2.SetParentTablePanelRowVisibility(true, true);
                resultGridControl.Margin = _initialGridMargin;
            }
        }

        /// <summary>
        /// Maps _state to the enabled and visible state of the controls, and only when the
        /// controller allows an update. The button that switches between search and stop stays
        /// enabled while running so a second click can cancel. The last line adds a rule that
        /// applies in every state: go-to needs exactly one selected row.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                buttonGoto.Enabled = true;
                switch (_state)
                {
                    case StateMachineState.Initial:
                    case StateMachineState.Cancelled:
                    case StateMachineState.Finished:
                        // controls
                        setEnabled(true);
                        // button search
                        buttonSearch.Text = Resources.Str_UITools_SearchButtonSearchText;
                        myLoadingDarkSmallPictureBox1.Visible = false;
                        // Trimming means a text of only spaces keeps the search button disabled;
                        // doSearch itself does not check for empty text.
                        buttonSearch.Enabled = !String.IsNullOrEmpty(searchForComboBox.Text.Trim());
                        // button close
                        buttonClose.Enabled = true;
                        // button goto
                        buttonGoto.Visible = resultGridView.RowCount > 0;
                        buttonGoto.Enabled = true;
                        // searchForComboBox
                        searchForComboBox.Enabled = true;
                        break;

                    // While running, the close button is disabled and searchForm_FormClosing also
                    // refuses to close, so the form cannot go away while the worker still reports
                    // into the grid list.
                    case StateMachineState.Running:
                        // controls
                        setEnabled(false);
                        // button search
                        buttonSearch.Text = Resources.Str_UITools_SearchButtonSearchTextStop;
                        myLoadingDarkSmallPictureBox1.Visible = true;
                        buttonSearch.Enabled = true;
                        // button close
                        buttonClose.Enabled = false;
                        // button goto
                        buttonGoto.Visible = false;
                        buttonGoto.Enabled = false;
                        // searchForComboBox
                        searchForComboBox.Enabled = false;
                        break;

                    // Everything is disabled while the click handler waits for the worker to stop,
                    // so no second start or stop can happen during the wait.
                    case StateMachineState.Canceling:
                        // controls
                        setEnabled(false);
                        // button search
                        myLoadingDarkSmallPictureBox1.Visible = false;
                        buttonSearch.Enabled = false;
                        // button close
                        buttonClose.Enabled = false;
                        // button goto
                        buttonGoto.Visible = false;
                        buttonGoto.Enabled = false;
                        // searchForComboBox
                        searchForComboBox.Enabled = false;
                        break;

                    // Reached only for a value outside the enum.
                    default:
                        throw new ZpMainException("Unknown state „" + _state + "“.");
                }

                // buttonGoto_Click reads GetSelectedRows()[0], so this check keeps that index
                // valid and avoids an ambiguous choice between several rows.
                buttonGoto.Enabled = buttonGoto.Enabled && resultGridView.SelectedRowsCount == 1;
            }
        }

        /// <summary>
        /// Enables or disables only the option controls. The search text box and the buttons are
        /// set per state in DoUpdateUI.
        /// </summary>
        private void setEnabled(bool enabled)
        {
            // searchInComboBox
            searchInComboBox.Enabled = enabled;
            // searchWhatComboBox
            searchWhatComboBox.Enabled = enabled;
            // searchWithComboBox
            searchWithComboBox.Enabled = enabled;
            // caseSensitiveCheckBox
            caseSensitiveCheckBox.Enabled = enabled;
            // wholeWordsCheckBox
            wholeWordsCheckBox.Enabled = enabled;
            // searchMoreFieldsCheckBox
            searchMoreFieldsCheckBox.Enabled = enabled;
        }

        /// <summary>
        /// Fills the three option combos with MyTuple items whose Item2 is the enum value that
        /// doSearch reads back. Globally is always the first scope entry, which is why
        /// restoreHistory can fall back to index 0. Example: with only a folder selected the scope
        /// combo gets two entries, and with a page selected it gets four.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            searchInComboBox.Properties.Items.Add(new MyTuple<string, SearchInType>(
                    Resources.Str_UITools_SearchGlobally, SearchInType.Globally));
            if (isProjectFolderSelected || isPageSelected)
            {
                searchInComboBox.Properties.Items.Add(new MyTuple<string, SearchInType>(
                    Resources.Str_UITools_SearchCurrentProjectFolder, SearchInType.CurrentProjectFolder));
            }
            if (isPageSelected)
            {
                searchInComboBox.Properties.Items.Add(new MyTuple<string, SearchInType>(
                    Resources.Str_UITools_SearchCurrentPageAndChildPages, SearchInType.CurrentPageAndChilds));
                searchInComboBox.Properties.Items.Add(new MyTuple<string, SearchInType>(
                    Resources.Str_UITools_SearchCurrentPageOnly, SearchInType.CurrentPage));
            }

            // The display order here is ArticlesAndPages, Articles, Pages, which differs from the
            // enum order, so a combo index is not the enum value; the code always reads Item2.
            searchWhatComboBox.Properties.Items.Add(new MyTuple<string, SearchWhatType>(
                Resources.Str_UITools_SearchArticlesAndPages, SearchWhatType.ArticlesAndPages));
            searchWhatComboBox.Properties.Items.Add(new MyTuple<string, SearchWhatType>(
                Resources.Str_UITools_SearchArticlesOnly, SearchWhatType.Articles));
            searchWhatComboBox.Properties.Items.Add(new MyTuple<string, SearchWhatType>(
                Resources.Str_UITools_SearchPagesOnly, SearchWhatType.Pages));

            searchWithComboBox.Properties.Items.Add(new MyTuple<string, SearchWithType>(
                Resources.Str_UITools_SearchSubstringMatch, SearchWithType.Substring));
            searchWithComboBox.Properties.Items.Add(new MyTuple<string, SearchWithType>(
                Resources.Str_UITools_SearchRegularExpressions, SearchWithType.RegEx));

            // Binding to the static list shows the previous search's results right away and makes
            // later adds appear in the grid.
            resultGridControl.DataSource = _lastSearchResultItems;
        }

        /// <summary>
        /// Must be called before the form loads so that InitiallyFillLists offers the folder scope.
        /// If a page is also set, the folder takes precedence for the scope queries.
        /// </summary>
        public void InitializeWithProjectFolder(WebProjectFolder pf)
        {
            _selectedProjectFolder = pf;
        }

        /// <summary>
        /// Must be called before the form loads. It enables the folder, page-and-children and
        /// page-only scopes, and the page's folder serves as the folder scope when no folder was
        /// set.
        /// </summary>
        public void InitializeWithPage(WebPage page)
        {
            _selectedPage = page;
        }

        /// <summary>
        /// Runs on the UI thread after the state became Running. The casts of SelectedItem rely on
        /// every combo having a selection, which restoreHistory ensures with Math.Max(0, ...).
        /// Clearing the list before RunWorkerAsync removes the old rows before any new one is
        /// reported. RunWorkerAsync throws when the worker is still busy, and the state machine
        /// only starts from idle states.
        /// </summary>
        private void doSearch()
        {
            var info = new SearchInfo
            {
                SearchFor = searchForComboBox.Text,
            };
            searchForComboBox.AddHistoryItem();

            var SearchInTuple = ((MyTuple<string, SearchInType>)searchInComboBox.SelectedItem);
            info.SearchIn = SearchInTuple.Item2;

            MyTuple<string, SearchWhatType> SearchWhatTuple = 
                ((MyTuple<string, SearchWhatType>)searchWhatComboBox.SelectedItem);
            info.SearchWhat = SearchWhatTuple.Item2;

            MyTuple<string, SearchWithType> SearchWithTuple = 
                ((MyTuple<string, SearchWithType>)searchWithComboBox.SelectedItem);
            info.SearchWith = SearchWithTuple.Item2;

            info.SearchCaseSensitive = caseSensitiveCheckBox.Checked;
            info.SearchWholeWords = wholeWordsCheckBox.Checked;
            info.SearchMoreFields = searchMoreFieldsCheckBox.Checked;

            _lastSearchResultItems.Clear();
            scanningBackgroundWorker.RunWorkerAsync(info);
        }

        /// <summary>
        /// Worker-thread dispatcher. A null argument ends the search with no results, and every
        /// mode other than Substring goes to the regex path.
        /// </summary>
        private void doSearch(BackgroundWorker bw, SearchInfo searchInfo)
        {
            if (searchInfo == null)
            {
                return;
            }
            switch (searchInfo.SearchWith)
            {
                case SearchWithType.Substring:
                    doSearchSubstring(bw, searchInfo);
                    return;

                default:
                    doSearchRegEx(bw, searchInfo);
                    return;
            }
        }

        /// <summary>
        /// Runs on the UI thread via ProgressChanged; adding to the bound BindingList makes the row
        /// appear in the grid at once.
        /// </summary>
        private void addResultListItem(SearchResultItem item)
        {
            if (item != null)
            {
                _lastSearchResultItems.Add(item);
            }
        }

        /// <summary>
        /// Formats each ID with the invariant culture so no group separators appear in the SQL.
        /// Example: 12, 5 and 30 give "12,5,30".
        /// </summary>
        private static string combine(IEnumerable<int> l, string separator)
        {
            return string.Join(separator, l.Select(i => i.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Builds one of 12 query variants (3 targets times 4 scopes), each limited to 50 rows and
        /// OR-ing LIKE conditions over the target's text columns. A numeric term adds ID
        /// comparisons and SearchMoreFields adds the page file fields, except in the page-only
        /// scope. The query runs through DataQuerier and the rows go to fillTableToResultList for
        /// the in-memory checks.
        /// </summary>
        private void doSearchSubstring(BackgroundWorker bw, SearchInfo searchInfo)
        {
            var originalSearchFor = searchInfo.SearchFor;
            // Doubling single quotes keeps the term inside the '%{0}%' literals, so "O'Brien" is
            // sent as 'O''Brien'. This must run before the escaping below, and the original text
            // is kept in originalSearchFor for the regex post-filter.
            searchInfo.SearchFor = searchInfo.SearchFor?.Replace("'", "''");
            // Escaping \, % and _ with \ (each LIKE gets ESCAPE '\' below) makes them match
            // literally inside LIKE. For example "50%" becomes "50\%", which matches the text "50%"
            // and not any string that starts with "50".
            searchInfo.SearchFor = searchInfo.SearchFor?.Replace("\\", "\\\\").Replace("%", "\\%");
            searchInfo.SearchFor = searchInfo.SearchFor?.Replace("_", "\\_");
            // Checked after the escaping; digits pass through it unchanged, so for "42" the same
            // text is inlined as an unquoted ID comparison below.
            bool searchForNumber = searchInfo.SearchFor.IsInteger();
            string fullSql;
            // The LEFT OUTER JOIN keeps pages with no items as one row with null item columns,
            // while a page with three items gives three rows. The table placeholder is replaced by
            // prepareSql.
            const string withItemsFrom =
@"
FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
    ";
            // The fixed columns that fillTableToResultList reads by alias. The trailing comma lets
            // each variant append its SearchInNN_ columns, and TOP 50 caps the number of rows.
            const string selectInfoTable =
@"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    ";
            switch (searchInfo.SearchWhat)
            {
                case SearchWhatType.ArticlesAndPages:
                    switch (searchInfo.SearchIn)
                    {
                        case SearchInType.Globally:
                            // The SearchInNN_ columns are only read for the in-memory check, which
                            // concatenates them. They must be numbered from 01 with no gap,
                            // because that loop stops at the first missing number; this target
                            // uses eleven.
                            fullSql =
                                selectInfoTable 
                                + @"
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_,
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
    " + withItemsFrom
+ @"
WHERE 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            // These comparisons sit outside any quoted literal, so they are not
                            // touched by the ESCAPE rewrite or the quotes. Example: "42" matches
                            // page 42 or item 42 as well as any text containing "42".
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [Page].[ID]=" + searchInfo.SearchFor + @" 
OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            // The extra fields only widen the WHERE clause; the SELECT always
                            // includes them as SearchIn08_ to SearchIn11_, so the in-memory check
                            // looks at them even when this box is unchecked.
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            break;

                        case SearchInType.CurrentProjectFolder:
                            // Same columns as the global variant. The folder filter is ANDed with
                            // an opened parenthesis that groups all the OR conditions and is
                            // closed only after the optional clauses are appended.
                            fullSql =
                                selectInfoTable
                                + @"
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_,
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
    " + withItemsFrom
+ @"
WHERE 
    [Page].[ProjectFolderID]=" + currentProjectFolderID + @" 
    AND ( 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [Page].[ID]=" + searchInfo.SearchFor + @" 
OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            // The closing parenthesis must come after every optional OR clause, or
                            // those clauses would escape the folder restriction.
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPageAndChilds:
                            // Restricts to the IN list from currentPageAndChildIDs; the optional
                            // clauses again go inside the parenthesis closed at the end.
                            fullSql =
                                selectInfoTable
                                + @"
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_, 
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
    " + withItemsFrom
+ @"
WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") 
    AND ( 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [Page].[ID]=" + searchInfo.SearchFor + @" 
OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPage:
                            // The page-only scope closes its parenthesis inline and adds neither
                            // the numeric ID clauses nor the extra fields.
                            fullSql =
                                selectInfoTable
                                + @"
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_, 
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
" + withItemsFrom +
@"
WHERE 
    [Page].[ID]=" + currentPageID + @" 
    AND 
    ( 
        [Page].[Name] LIKE '%{0}%' 
        OR [Page].[Description] LIKE '%{0}%' 
        OR [Page].[Title] LIKE '%{0}%' 
        OR [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
        OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
        OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' 
    ) ";
                            break;

                        default:
                            throw new ZpMainException();
                    }
                    break;

                // No join, so each page gives one row. PageItemIsActive_ is aliased to
                // [Page].[Active], and there is no PageItemName_ column, so the result items have
                // no article text and ArticleID stays 0. Only the page ID is compared with a
                // numeric term.
                case SearchWhatType.Pages:
                    switch (searchInfo.SearchIn)
                    {
                        case SearchInType.Globally:
                            // Eight SearchInNN_ columns, so the in-memory loop stops when it looks
                            // for SearchIn09_.
                            fullSql =
                                @"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
WHERE 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql += @"OR [Page].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            break;

                        case SearchInType.CurrentProjectFolder:
                            // Page-only columns filtered to the current project folder; the OR
                            // group is closed after the optional clauses.
                            fullSql =
                                @"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
WHERE 
    [Page].[ProjectFolderID]=" + currentProjectFolderID + @" 
    AND ( 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql += @"OR [Page].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPageAndChilds:
                            // Page-only columns filtered to the IN list of the selected folder's
                            // or page's IDs.
                            fullSql =
                                @"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") 
    AND ( 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql += @"OR [Page].[ID]=" + searchInfo.SearchFor + " ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPage:
                            // The single page by ID, with only name, title and description matched
                            // and the parenthesis closed inline.
                            fullSql =
                                @"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
WHERE 
    [Page].[ID]=" + currentPageID + @" 
    AND ( 
       [Page].[Name] LIKE '%{0}%' 
    OR [Page].[Title] LIKE '%{0}%' 
    OR [Page].[Description] LIKE '%{0}%' 
    ) ";
                            break;

                        default:
                            throw new ZpMainException();
                    }
                    break;

                // Joins the items but matches only item name, index and field values, plus the
                // page file fields when SearchMoreFields is set. A numeric term is compared only
                // with the item ID, not the page ID.
                case SearchWhatType.Articles:
                    switch (searchInfo.SearchIn)
                    {
                        case SearchInType.Globally:
                            // Seven SearchInNN_ columns: three from the item and the four page
                            // file fields.
                            fullSql =
                                selectInfoTable 
                                + @"
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    "+withItemsFrom
+@"
WHERE 
       [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + @" ";
                            }

                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
                                    @"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            break;

                        case SearchInType.CurrentProjectFolder:
                            // Item search limited to the current project folder, with the usual
                            // closing parenthesis after the optional clauses.
                            fullSql =
                                selectInfoTable
                                + @"
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    "+withItemsFrom
+@"
WHERE 
    [Page].[ProjectFolderID]=" + currentProjectFolderID + @" 
    AND ( 
       [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + @" ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPageAndChilds:
                            // Item search limited to the IN list from currentPageAndChildIDs.
                            fullSql =
                                selectInfoTable
                                + @"
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_,
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    "+withItemsFrom
+@"
WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") 
    AND ( 
       [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + @" ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        case SearchInType.CurrentPage:
                            // Unlike the page-only variants of the other targets, this one still
                            // appends the numeric and extra-field clauses and closes the
                            // parenthesis afterwards.
                            fullSql =
                                selectInfoTable
                                + @"
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
" + withItemsFrom +
@"
WHERE 
    [Page].[ID]=" + currentPageID + @" 
    AND ( 
       [{PageItem.RealTableName}].[Name] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[Index] LIKE '%{0}%' 
    OR [{PageItem.RealTableName}].[FieldValues] LIKE '%{0}%' ";
                            if (searchForNumber)
                            {
                                fullSql +=
@"OR [{PageItem.RealTableName}].[ID]=" + searchInfo.SearchFor + @" ";
                            }
                            if (searchInfo.SearchMoreFields)
                            {
                                fullSql +=
@"OR [Page].[FileName] LIKE '%{0}%' 
OR [Page].[TargetUrl] LIKE '%{0}%'  
OR [Page].[Folder] LIKE '%{0}%'  
OR [Page].[FileType] LIKE '%{0}%'  ";
                            }
                            fullSql +=
                                @" 
    ) ";
                            break;

                        default:
                            throw new ZpMainException();
                    }
                    break;

                default:
                    throw new ZpMainException();
            }
            // Every branch above assigns a non-empty string or throws, so this check only catches
            // an empty template.
            if (string.IsNullOrEmpty(fullSql))
            {
                throw new ZpMainException();
            }
            // Every {0} placeholder is filled here in one pass, after the escaping at the top of
            // this method, so single quotes are already doubled and % and _ escaped. The value
            // goes straight into the SQL text; any new clause that uses {0} must sit inside a
            // quoted LIKE literal to get that treatment.
            fullSql = fullSql.Replace("%{0}%'", "%{0}%' ESCAPE '\\'").Replace("{0}", searchInfo.SearchFor ?? string.Empty);
            // With no DataQuerier the table is null and fillTableToResultList reports no results.
            // The cache information names the two tables the query reads.
            DataTable table = MainHost.Instance.Project.DataQuerier?.ExecuteTable(
                prepareSql(fullSql),
                new DataCacheInformation("Page", "PageItem"));
            // The unescaped original text is passed so the regex post-filter sees what the user
            // typed, not the SQL-escaped form.
            fillTableToResultList(bw, table, originalSearchFor, searchInfo);
        }

        /// <summary>
        /// In regex mode the SQL restricts only the scope, with no row limit. Every row in scope is
        /// matched against the regular expression in memory.
        /// </summary>
        private void doSearchRegEx(BackgroundWorker bw, SearchInfo searchInfo)
        {
            // Kept only for symmetry with the substring path; this method never changes
            // searchInfo.SearchFor, so the term is never put into SQL here.
            var originalSearchFor = searchInfo.SearchFor;
            string sql;
            switch (searchInfo.SearchWhat)
            {
                case SearchWhatType.ArticlesAndPages:
                    // Selects all eleven SearchInNN_ columns for every page and item row with no
                    // WHERE clause, so the whole joined table is loaded and filtered in memory.
                    if (searchInfo.SearchIn == SearchInType.Globally)
                    {
                        sql =
@"SELECT 

    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 

    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_,
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_

FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
    ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentProjectFolder)
                    {
                        // Same columns, limited to the current project folder by an inlined
                        // integer ID.
                        sql =
@"SELECT 

     [Page].[ID] AS PageID_, 
     [Page].[Name] AS PageName_, 
     [Page].[Active] AS PageIsActive_, 
     [Page].[Visible] AS PageIsVisible_, 
     [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
     [{PageItem.RealTableName}].[Name] AS PageItemName_, 
     [{PageItem.RealTableName}].[ID] AS PageItemID_, 

     [Page].[Name] AS SearchIn01_, 
     [Page].[Description] AS SearchIn02_, 
     [Page].[Title] AS SearchIn03_, 
     [Page].[ID] AS SearchIn04_, 
     [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
     [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
     [{PageItem.RealTableName}].[Index] AS SearchIn07_, 
     [Page].[FileName] AS SearchIn08_, 
     [Page].[TargetUrl] AS SearchIn09_, 
     [Page].[Folder] AS SearchIn10_, 
     [Page].[FileType] AS SearchIn11_
      
FROM [Page] 
     LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
      
WHERE 
     [Page].[ProjectFolderID]=" + currentProjectFolderID + @" ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPageAndChilds)
                    {
                        // Same columns, limited to the IN list of IDs from currentPageAndChildIDs.
                        sql =
@"SELECT 
     
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
    [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn07_, 
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
     
     FROM [Page] 
     LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
     
     WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPage)
                    {
                        // Same columns, limited to the single selected page and its items.
                        sql =
@"SELECT 
    
     [Page].[ID] AS PageID_, 
     [Page].[Name] AS PageName_, 
     [Page].[Active] AS PageIsActive_, 
     [Page].[Visible] AS PageIsVisible_, 
     [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
     [{PageItem.RealTableName}].[Name] AS PageItemName_, 
     [{PageItem.RealTableName}].[ID] AS PageItemID_, 

     [Page].[Name] AS SearchIn01_, 
     [Page].[Description] AS SearchIn02_, 
     [Page].[Title] AS SearchIn03_, 
     [Page].[ID] AS SearchIn04_, 
     [{PageItem.RealTableName}].[ID] AS SearchIn05_, 
     [{PageItem.RealTableName}].[Name] AS SearchIn06_, 
     [{PageItem.RealTableName}].[Index] AS SearchIn07_, 
     [Page].[FileName] AS SearchIn08_, 
     [Page].[TargetUrl] AS SearchIn09_, 
     [Page].[Folder] AS SearchIn10_, 
     [Page].[FileType] AS SearchIn11_

     FROM [Page] 
     LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 

     WHERE 
     [Page].[ID]=" + currentPageID + @" ";
                    }
                    else
                    {
                        // Reached only for a scope value outside the four handled above.
                        throw new ZpMainException();
                    }
                    break;

                case SearchWhatType.Pages:
                    if (searchInfo.SearchIn == SearchInType.Globally)
                    {
                        // Page-only columns with no join and no WHERE, so every page is loaded and
                        // matched in memory.
                        sql =
@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentProjectFolder)
                    {
                        // Page-only columns filtered to the current project folder.
                        sql =
@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
    WHERE 
    [Page].[ProjectFolderID]=" + currentProjectFolderID + @" ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPageAndChilds)
                    {
                        // Page-only columns filtered to the selected folder's or page's ID list.
                        sql =
@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
    WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPage)
                    {
                        // Page-only columns for the single selected page.
                        sql =
@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [Page].[Active] AS PageItemIsActive_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [Page].[FileName] AS SearchIn05_, 
    [Page].[TargetUrl] AS SearchIn06_, 
    [Page].[Folder] AS SearchIn07_, 
    [Page].[FileType] AS SearchIn08_
    
    FROM [Page] 
    
    WHERE 
    [Page].[ID]=" + currentPageID + @" ";
                    }
                    else
                    {
                        throw new ZpMainException();
                    }
                    break;

                case SearchWhatType.Articles:
                    if (searchInfo.SearchIn == SearchInType.Globally)
                    {
                        // Item columns plus page file fields over the whole joined table.
                        sql =
                            @"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
    FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentProjectFolder)
                    {
                        // Item columns limited to the current project folder.
                        sql =
                            @"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
    FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
    
    WHERE 
    [Page].[ProjectFolderID]=" + currentProjectFolderID + @" ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPageAndChilds)
                    {
                        // Item columns limited to the ID list from currentPageAndChildIDs.
                        sql =
                            @"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_, 
    [{PageItem.RealTableName}].[ID] AS SearchIn03_,
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
    
WHERE 
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + @") ";
                    }
                    else if (searchInfo.SearchIn == SearchInType.CurrentPage)
                    {
                        // Item columns for the items of the single selected page.
                        sql =
                            @"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{PageItem.RealTableName}].[Active] AS PageItemIsActive_, 
    [{PageItem.RealTableName}].[Name] AS PageItemName_, 
    [{PageItem.RealTableName}].[ID] AS PageItemID_, 
    
    [{PageItem.RealTableName}].[Name] AS SearchIn01_, 
    [{PageItem.RealTableName}].[Index] AS SearchIn02_,
    [{PageItem.RealTableName}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] 
    
WHERE 
    [Page].[ID]=" + currentPageID + @" ";
                    }
                    else
                    {
                        throw new ZpMainException();
                    }
                    break;

                default:
                    throw new ZpMainException();
            }
            if (string.IsNullOrEmpty(sql))
            {
                throw new ZpMainException();
            }
            // As in the substring path, a missing DataQuerier yields a null table and therefore no
            // results.
            DataTable table = MainHost.Instance.Project.DataQuerier?.ExecuteTable(
                prepareSql(sql),
                new DataCacheInformation("Page", "PageItem"));
            fillTableToResultList(bw, table, originalSearchFor, searchInfo);
        }

        /// <summary>
        /// Replaces the item-table placeholder in every query with the name PageItem, the same name
        /// passed to DataCacheInformation. Null or empty text is returned unchanged.
        /// </summary>
        private static string prepareSql(string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return sql;
            }
            sql = sql.Replace("{PageItem.RealTableName}", "PageItem");
            return sql;
        }

        /// <summary>
        /// Runs on the worker thread. It builds one regex from the search options, walks the rows,
        /// checks for cancellation before each row, and turns every accepted row into a
        /// SearchResultItem that goes to the UI thread through ReportProgress. It never touches the
        /// bound list directly.
        /// </summary>
        private static void fillTableToResultList(BackgroundWorker bw, DataTable table, string originalSearchFor, SearchInfo searchInfo)
        {
            string reSearchFor = string.Empty;
            RegexOptions reRegexOptions = RegexOptions.None;
            // The SQL side is a plain LIKE (substring mode) or has no filter at all (regex mode).
            // Case sensitivity, whole words and the regular expression are enforced here instead,
            // against the concatenated SearchInNN_ columns. In substring mode with neither option
            // set, every returned row is accepted unchanged.
            bool isRegEx = searchInfo.SearchWith == SearchWithType.RegEx;
            if (searchInfo.SearchCaseSensitive || searchInfo.SearchWholeWords || isRegEx)
            {
                // In regex mode the pattern is the search text as entered, otherwise it is escaped.
                string searchForPattern = isRegEx ? originalSearchFor : StringHelper.EscapeRXPattern(originalSearchFor);
                if (searchInfo.SearchWholeWords)
                {
                    // The original, unescaped search text is used here, so SQL quoting never
                    // reaches the regex. For example, with whole words on, "cat" becomes \b(?:cat)\b
                    // and matches "the cat sat" but not "concatenate".
                    reSearchFor = @"\b(?:" + searchForPattern + @")\b";
                }
                else
                {
                    reSearchFor = searchForPattern;
                }
                if (searchInfo.SearchCaseSensitive)
                {
                    reRegexOptions = RegexOptions.Singleline;
                }
                else
                {
                    reRegexOptions = RegexOptions.IgnoreCase | RegexOptions.Singleline;
                }
            }
            // In substring mode with neither option set, reSearchFor stays empty and the regex is
            // never evaluated below. Constructing it anyway only spares the loop from a null check.
            var re = new Regex(reSearchFor ?? string.Empty, reRegexOptions);

            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // Checked once per row, so a cancel request takes effect between rows. DoWork
                    // turns the resulting cancellation exception into e.Cancel.
                    CancelHelper.CheckThrowCancel(bw);
                    bool ok = true;
                    if (searchInfo.SearchCaseSensitive || searchInfo.SearchWholeWords || isRegEx)
                    {
                        string sResults = string.Empty;
                        // Concatenates SearchIn01_ upward with a space before each value until a
                        // column is missing. Example: for the Pages target the loop reads
                        // SearchIn01_ to SearchIn08_ and stops at SearchIn09_. A whole-word "cat"
                        // then matches " cat ..." from a page named "cat" but not "concatenate".
                        for (int i = 1; i <= 11; ++i)
                        {
                            string colname = "SearchIn" + i.ToString(@"00", CultureInfo.InvariantCulture) + "_";
                            if (!table.Columns.Contains(colname))
                            {
                                break;
                            }
                            sResults += " " + DBHelper.ReadFieldString(row[colname]);
                        }
                        if (!re.IsMatch(sResults))
                        {
                            ok = false;
                        }
                    }
                    if (ok)
                    {
                        // These aliases exist in every query variant; the Pages variants alias
                        // PageItemIsActive_ to the page's own Active column.
                        var rowValues = new SearchResultItem
                        {
                            DisplayTextPage = DBHelper.ReadFieldString(row["PageName_"])?.Trim(),
                            PageIsActive = DBHelper.ReadFieldBoolean(row["PageIsActive_"]),
                            ArticleIsActive = DBHelper.ReadFieldBoolean(row["PageItemIsActive_"]),
                            PageIsVisible = DBHelper.ReadFieldBoolean(row["PageIsVisible_"]),
                        };
                        // A page with an empty or blank name is shown with the no-title text, so
                        // the grid never shows an empty page cell.
                        if (string.IsNullOrEmpty(rowValues.DisplayTextPage))
                        {
                            rowValues.DisplayTextPage = Resources.Str_UITools_SearchNoTitle;
                        }
                        rowValues.PageID = DBHelper.ReadFieldInteger(row["PageID_"]);
                        // Only the join variants select PageItemName_, so for the Pages target the
                        // article text stays null and ArticleID stays 0.
                        if (table.Columns.Contains("PageItemName_"))
                        {
                            rowValues.DisplayTextArticle = DBHelper.ReadFieldString(row["PageItemName_"])?.Trim();
                            if (string.IsNullOrEmpty(rowValues.DisplayTextArticle))
                            {
                                rowValues.DisplayTextArticle = Resources.Str_UITools_SearchNoTitle;
                            }
                            rowValues.ArticleID = DBHelper.ReadFieldInteger(row["PageItemID_"]);
                        }
                        // Builds and caches the path here on the worker thread before the item is
                        // handed to the UI thread.
                        rowValues.Calculate();
                        // The percentage is always 0; the item travels as UserState to the
                        // ProgressChanged handler. With a null worker the item is built but not
                        // reported.
                        bw?.ReportProgress(0, rowValues);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the search history and the state of each option control; called from FormClosing
        /// only when no search is running.
        /// </summary>
        private void saveHistory()
        {
            searchForComboBox.SaveHistory();
            SaveState(searchForComboBox);
            SaveState(searchInComboBox);
            SaveState(searchWhatComboBox);
            SaveState(searchWithComboBox);
            SaveState(caseSensitiveCheckBox);
            SaveState(wholeWordsCheckBox);
            SaveState(searchMoreFieldsCheckBox);
        }

        /// <summary>
        /// The text set by SetInitialSearchText before Load is kept in a local first, because
        /// loading the history and restoring state may replace it, and it is written back at the
        /// end. The Math.Max calls force a selection in each combo, since doSearch casts
        /// SelectedItem and would fail on null. Example: a restored index of -1 becomes 0.
        /// </summary>
        private void restoreHistory()
        {
            var searchForText = searchForComboBox.Text;
            searchForComboBox.LoadHistory();
            RestoreState(searchForComboBox);
            RestoreState(searchInComboBox);
            RestoreState(searchWhatComboBox);
            RestoreState(searchWithComboBox);
            RestoreState(caseSensitiveCheckBox);
            RestoreState(wholeWordsCheckBox);
            RestoreState(searchMoreFieldsCheckBox);
            searchInComboBox.SelectedIndex = Math.Max(0, searchInComboBox.SelectedIndex);
            searchWhatComboBox.SelectedIndex = Math.Max(0, searchWhatComboBox.SelectedIndex);
            searchWithComboBox.SelectedIndex = Math.Max(0, searchWithComboBox.SelectedIndex);
            if (!string.IsNullOrEmpty(searchForText))
            {
                searchForComboBox.Text = searchForText;
            }
        }

        /// <summary>
        /// The order matters. The lists are filled first so the restored indexes point at real
        /// items, the panel is collapsed if the static flag says so, then size and item values are
        /// applied and the UI is updated. Exceptions are caught and reported because an async void
        /// handler has no caller to receive them.
        /// </summary>
        private async void searchForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return;
                }

                await InitiallyFillLists();

                if (_initiallyCollapsed)
                {
                    toggleExpand();
                }

                restoreHistory();

                ProducerFormHelper.MakeSomewhatSmallerThanMainForm(this, 0.7, 0.7);

                await FillItemToControls();

                PerformUpdateUI();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Closing is refused while a search runs or is stopping; otherwise the window state and
        /// the search settings are saved.
        /// </summary>
        private void searchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (_state)
            {
                case StateMachineState.Running:
                case StateMachineState.Canceling:
                    e.Cancel = true;
                    break;
                default:
                    {
                        WinFormsPersistanceHelper.SaveState(
                            MainHost.Instance.ApplicationLifetimeStorage, this, null);
                        saveHistory();
                        break;
                    }
            }
        }

        /// <summary>
        /// The same button starts and stops. In an idle state the state becomes Running before
        /// doSearch starts the worker. In any other state it cancels, and this handler blocks until
        /// the worker has stopped.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            switch (_state)
            {
                case StateMachineState.Initial:
                case StateMachineState.Cancelled:
                case StateMachineState.Finished:
                    // start

                    // update state
                    _state = StateMachineState.Running;
                    PerformUpdateUI();

                    // do it
                    doSearch();
                    break;

                default:
                    // stop

                    // update state
                    _state = StateMachineState.Canceling;
                    PerformUpdateUI();

                    // do it
                    scanningBackgroundWorker.CancelAsync();

                    // wait until finished
                    while (scanningBackgroundWorker.IsBusy)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Thread.Sleep(100);
                    }

                    // update state
                    _state = StateMachineState.Cancelled;
                    PerformUpdateUI();
                    break;
            }
        }

        /// <summary>
        /// Worker-thread entry point. It applies the application culture, then runs the search. A
        /// direct OperationCanceledException, or another exception that
        /// IsOperationCanceledException recognises, becomes e.Cancel. Any other exception is
        /// rethrown and arrives as e.Error in RunWorkerCompleted.
        /// </summary>
        private void wordGenerationBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MainHost.Instance.ApplyCulture();
            var bw = (BackgroundWorker)sender;
            var searchInfo = (SearchInfo)e.Argument;

            try
            {
                doSearch(bw, searchInfo);
            }
            catch (OperationCanceledException)
            {
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                if (ex.IsOperationCanceledException())
                {
                    e.Cancel = true;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so adding the reported item to the grid's bound list happens on
        /// the thread that owns the grid.
        /// </summary>
        private void wordGenerationBackgroundWorker_ProgressChanged(
            object sender, ProgressChangedEventArgs e)
        {
            SearchResultItem item = (SearchResultItem)e.UserState;
            addResultListItem(item);
        }

        /// <summary>
        /// Errors other than cancellation are logged and rethrown as an ApplicationException with
        /// the original as inner exception. The finally block sets the state to Finished in every
        /// case, so the controls are enabled again even when the error propagates.
        /// </summary>
        private void wordGenerationBackgroundWorker_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null && !e.Error.IsOperationCanceledException())
                {
                    LogAndTraceHelper.LogError(e.Error, @"Error during background searching.");
                    throw new ApplicationException(Resources.SR_SearchForm_ErrorDuringBackgroundSearching, e.Error);
                }
            }
            finally
            {
                _state = StateMachineState.Finished;
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Picking a history entry changes the text, so the search button's enabled state is
        /// evaluated again.
        /// </summary>
        private void searchForComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Typing re-evaluates DoUpdateUI, so the search button becomes enabled as soon as the
        /// trimmed text is non-empty.
        /// </summary>
        private void searchForComboBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Enter in the text box acts like clicking the search button, including stopping a running
        /// search.
        /// </summary>
        private void searchForComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.buttonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Both the small button and the separator line toggle the options panel.
        /// </summary>
        private void buttonExpandCollapse_Click(object sender, EventArgs e)
        {
            toggleExpand();
        }

        /// <summary>
        /// Clicking the line works like clicking the expand button.
        /// </summary>
        private void lineUserControl2_Click(object sender, EventArgs e)
        {
            toggleExpand();
        }

        /// <summary>
        /// Copies the IDs of the single selected row. The designer sets DialogResult.OK on this
        /// button, so the dialog closes afterwards and the caller reads SelectedPageID and
        /// SelectedArticleID. DoUpdateUI enables it only with exactly one selected row, which keeps
        /// index 0 valid.
        /// </summary>
        private void buttonGoto_Click(object sender, EventArgs e)
        {
            var row = resultGridView.GetRow(resultGridView.GetSelectedRows()[0]);
            var item = (SearchResultItem)row;
            SelectedPageID = item.PageID;
            SelectedArticleID = item.ArticleID;
        }

        /// <summary>
        /// The UI is updated first so the enabled state of the go-to button reflects the current
        /// selection; the click is simulated only when that leaves it enabled.
        /// </summary>
        private void resultGridView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();
            if (buttonGoto.Enabled)
            {
                buttonGoto.PerformClick();
            }
        }

        /// <summary>
        /// An inactive page or item colours the row red, and this takes precedence over visibility;
        /// a hidden but active row gets the skin's disabled text colour. Example: an active item on
        /// an inactive page is red, while an active page with Visible false is greyed.
        /// </summary>
        private void resultGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var item = (SearchResultItem)resultGridView.GetRow(e.RowHandle);
            if ((item.PageIsActive == false) || (item.ArticleIsActive == false))
            {
                e.Appearance.ForeColor = Color.Red;
            }
            else if (item.PageIsVisible == false)
            {
                e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin
                    .DialogElementAppearanceInfos.DisabledTextColor;
            }
        }

        private void resultGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void resultGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Trims the text into the combo and arms the automatic search only when something remains.
        /// Example: "  foo " sets "foo" and auto search, while "   " sets an empty text and no auto
        /// search. Call it before the form is shown.
        /// </summary>
        public void SetInitialSearchText(string searchText)
        {
            searchForComboBox.Text = (searchText ?? string.Empty).Trim();
            _autoSearch = !String.IsNullOrEmpty(searchText?.Trim());
        }

        /// <summary>
        /// Runs after Load. With a start text it updates the UI so the search button is enabled,
        /// then clicks it; otherwise it puts the focus into the search text.
        /// </summary>
        private void searchForm_Shown(object sender, EventArgs e)
        {
            if (_autoSearch)
            {
                PerformUpdateUI();
                buttonSearch.PerformClick();
            }
            else
            {
                searchForComboBox.Select();
                searchForComboBox.Focus();
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The worker's WorkerReportsProgress and WorkerSupportsCancellation flags
        /// are required, because ReportProgress and CancelAsync throw without them. The expand
        /// button's Tag starts as "expanded", which isExpanded reads. Go-to closes the dialog with
        /// OK, and Close with Cancel as the form's CancelButton. The grid columns bind by FieldName
        /// to the SearchResultItem property names, so renaming those properties breaks the columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFindForm));
            this.scanningBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.resultGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.resultGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.projectFolderGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.elementGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pathGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonExpandCollapse = new NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer.MyFormFooterDropDownButton();
            this.searchMoreFieldsCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.lineUserControl2 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.wholeWordsCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.caseSensitiveCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.searchWithComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.searchWhatComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.searchInComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.searchForComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.HistoryComboBox();
            this.label4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.buttonSearch = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.label3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.buttonGoto = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.myLoadingDarkSmallPictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyLoadingLightSmallPictureBox();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.resultGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchMoreFieldsCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wholeWordsCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseSensitiveCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchWithComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchWhatComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchInComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchForComboBox.Properties)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myLoadingDarkSmallPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // scanningBackgroundWorker
            // 
            this.scanningBackgroundWorker.WorkerReportsProgress = true;
            this.scanningBackgroundWorker.WorkerSupportsCancellation = true;
            this.scanningBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.wordGenerationBackgroundWorker_DoWork);
            this.scanningBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.wordGenerationBackgroundWorker_ProgressChanged);
            this.scanningBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.wordGenerationBackgroundWorker_RunWorkerCompleted);
            // 
            // resultGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.resultGridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.resultGridControl, 4);
            this.resultGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridControl.Location = new System.Drawing.Point(16, 210);
            this.resultGridControl.MainView = this.resultGridView;
            this.resultGridControl.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.resultGridControl.Name = "resultGridControl";
            this.myNormalTablePanel1.SetRow(this.resultGridControl, 3);
            this.resultGridControl.Size = new System.Drawing.Size(457, 149);
            this.resultGridControl.TabIndex = 14;
            this.resultGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.resultGridView});
            // 
            // resultGridView
            // 
            this.resultGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.resultGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.projectFolderGridColumn,
            this.pageGridColumn,
            this.elementGridColumn,
            this.pathGridColumn});
            this.resultGridView.EmptyText = "Keine Elemente";
            this.resultGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.resultGridView.GridControl = this.resultGridControl;
            this.resultGridView.Name = "resultGridView";
            this.resultGridView.OptionsBehavior.Editable = false;
            this.resultGridView.OptionsCustomization.AllowColumnMoving = false;
            this.resultGridView.OptionsCustomization.AllowFilter = false;
            this.resultGridView.OptionsCustomization.AllowGroup = false;
            this.resultGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.resultGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.resultGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.resultGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.resultGridView.OptionsView.EnableAppearanceOddRow = true;
            this.resultGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.resultGridView.OptionsView.ShowGroupPanel = false;
            this.resultGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.resultGridView.OptionsView.ShowIndicator = false;
            this.resultGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.resultGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.resultGridView_RowCellStyle);
            this.resultGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.resultGridView_SelectionChanged);
            this.resultGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.resultGridView_FocusedRowChanged);
            this.resultGridView.DoubleClick += new System.EventHandler(this.resultGridView_DoubleClick);
            // 
            // projectFolderGridColumn
            // 
            this.projectFolderGridColumn.Caption = "Projektordner";
            this.projectFolderGridColumn.FieldName = "DisplayTextProjectFolder";
            this.projectFolderGridColumn.MinWidth = 33;
            this.projectFolderGridColumn.Name = "projectFolderGridColumn";
            this.projectFolderGridColumn.Visible = true;
            this.projectFolderGridColumn.VisibleIndex = 0;
            this.projectFolderGridColumn.Width = 95;
            // 
            // pageGridColumn
            // 
            this.pageGridColumn.Caption = "Seite";
            this.pageGridColumn.FieldName = "DisplayTextPage";
            this.pageGridColumn.Name = "pageGridColumn";
            this.pageGridColumn.Visible = true;
            this.pageGridColumn.VisibleIndex = 1;
            this.pageGridColumn.Width = 95;
            // 
            // elementGridColumn
            // 
            this.elementGridColumn.Caption = "Element";
            this.elementGridColumn.FieldName = "DisplayTextArticle";
            this.elementGridColumn.Name = "elementGridColumn";
            this.elementGridColumn.Visible = true;
            this.elementGridColumn.VisibleIndex = 2;
            this.elementGridColumn.Width = 95;
            // 
            // pathGridColumn
            // 
            this.pathGridColumn.Caption = "Pfad";
            this.pathGridColumn.FieldName = "DisplayTextPath";
            this.pathGridColumn.Name = "pathGridColumn";
            this.pathGridColumn.Visible = true;
            this.pathGridColumn.VisibleIndex = 3;
            this.pathGridColumn.Width = 95;
            // 
            // buttonExpandCollapse
            // 
            this.buttonExpandCollapse.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonExpandCollapse.Appearance.Options.UseFont = true;
            this.myNormalTablePanel1.SetColumn(this.buttonExpandCollapse, 0);
            this.buttonExpandCollapse.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.buttonExpandCollapse.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonExpandCollapse.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.buttonExpandCollapse.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonExpandCollapse.ImageOptions.SvgImage")));
            this.buttonExpandCollapse.Location = new System.Drawing.Point(16, 60);
            this.buttonExpandCollapse.Margin = new System.Windows.Forms.Padding(0, 0, 7, 14);
            this.buttonExpandCollapse.Name = "buttonExpandCollapse";
            this.myNormalTablePanel1.SetRow(this.buttonExpandCollapse, 1);
            this.buttonExpandCollapse.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonExpandCollapse.Size = new System.Drawing.Size(18, 18);
            this.buttonExpandCollapse.TabIndex = 15;
            this.buttonExpandCollapse.TabStop = false;
            this.buttonExpandCollapse.Tag = "expanded";
            this.buttonExpandCollapse.WantCenterDropDownArrow = true;
            this.buttonExpandCollapse.Click += new System.EventHandler(this.buttonExpandCollapse_Click);
            // 
            // searchMoreFieldsCheckBox
            // 
            this.myNormalTablePanel2.SetColumn(this.searchMoreFieldsCheckBox, 2);
            this.searchMoreFieldsCheckBox.Location = new System.Drawing.Point(302, 80);
            this.searchMoreFieldsCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchMoreFieldsCheckBox.Name = "searchMoreFieldsCheckBox";
            this.searchMoreFieldsCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchMoreFieldsCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.searchMoreFieldsCheckBox.Properties.Appearance.Options.UseFont = true;
            this.searchMoreFieldsCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchMoreFieldsCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.searchMoreFieldsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.searchMoreFieldsCheckBox.Properties.AutoWidth = true;
            this.searchMoreFieldsCheckBox.Properties.Caption = "&Weitere Felder";
            this.myNormalTablePanel2.SetRow(this.searchMoreFieldsCheckBox, 2);
            this.searchMoreFieldsCheckBox.Size = new System.Drawing.Size(109, 17);
            this.searchMoreFieldsCheckBox.TabIndex = 12;
            // 
            // lineUserControl2
            // 
            this.myNormalTablePanel1.SetColumn(this.lineUserControl2, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.lineUserControl2, 3);
            this.lineUserControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineUserControl2.Location = new System.Drawing.Point(41, 70);
            this.lineUserControl2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lineUserControl2.Name = "lineUserControl2";
            this.myNormalTablePanel1.SetRow(this.lineUserControl2, 1);
            this.lineUserControl2.Size = new System.Drawing.Size(432, 1);
            this.lineUserControl2.TabIndex = 3;
            this.lineUserControl2.Text = "lineUserControl2";
            this.lineUserControl2.Click += new System.EventHandler(this.lineUserControl2_Click);
            // 
            // wholeWordsCheckBox
            // 
            this.myNormalTablePanel2.SetColumn(this.wholeWordsCheckBox, 2);
            this.wholeWordsCheckBox.Location = new System.Drawing.Point(302, 43);
            this.wholeWordsCheckBox.Name = "wholeWordsCheckBox";
            this.wholeWordsCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.wholeWordsCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.wholeWordsCheckBox.Properties.Appearance.Options.UseFont = true;
            this.wholeWordsCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.wholeWordsCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.wholeWordsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.wholeWordsCheckBox.Properties.AutoWidth = true;
            this.wholeWordsCheckBox.Properties.Caption = "G&anze Wörter";
            this.myNormalTablePanel2.SetRow(this.wholeWordsCheckBox, 1);
            this.wholeWordsCheckBox.Size = new System.Drawing.Size(105, 17);
            this.wholeWordsCheckBox.TabIndex = 9;
            // 
            // caseSensitiveCheckBox
            // 
            this.myNormalTablePanel2.SetColumn(this.caseSensitiveCheckBox, 2);
            this.caseSensitiveCheckBox.Location = new System.Drawing.Point(302, 6);
            this.caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
            this.caseSensitiveCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.caseSensitiveCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.caseSensitiveCheckBox.Properties.Appearance.Options.UseFont = true;
            this.caseSensitiveCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.caseSensitiveCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.caseSensitiveCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.caseSensitiveCheckBox.Properties.AutoWidth = true;
            this.caseSensitiveCheckBox.Properties.Caption = "&Groß-/Kleinschreibung";
            this.myNormalTablePanel2.SetRow(this.caseSensitiveCheckBox, 0);
            this.caseSensitiveCheckBox.Size = new System.Drawing.Size(155, 17);
            this.caseSensitiveCheckBox.TabIndex = 6;
            // 
            // searchWithComboBox
            // 
            this.myNormalTablePanel2.SetColumn(this.searchWithComboBox, 1);
            this.searchWithComboBox.DisplayMember = null;
            this.searchWithComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchWithComboBox.Location = new System.Drawing.Point(74, 74);
            this.searchWithComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 0);
            this.searchWithComboBox.Name = "searchWithComboBox";
            this.searchWithComboBox.Properties.AllowFocused = false;
            this.searchWithComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchWithComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.searchWithComboBox.Properties.Appearance.Options.UseFont = true;
            this.searchWithComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchWithComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.searchWithComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.searchWithComboBox.Properties.AutoHeight = false;
            this.searchWithComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchWithComboBox.Properties.DropDownRows = 20;
            this.searchWithComboBox.Properties.NullValuePrompt = null;
            this.searchWithComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.searchWithComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel2.SetRow(this.searchWithComboBox, 2);
            this.searchWithComboBox.Size = new System.Drawing.Size(214, 30);
            this.searchWithComboBox.TabIndex = 11;
            // 
            // searchWhatComboBox
            // 
            this.myNormalTablePanel2.SetColumn(this.searchWhatComboBox, 1);
            this.searchWhatComboBox.DisplayMember = null;
            this.searchWhatComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchWhatComboBox.Location = new System.Drawing.Point(74, 37);
            this.searchWhatComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
            this.searchWhatComboBox.Name = "searchWhatComboBox";
            this.searchWhatComboBox.Properties.AllowFocused = false;
            this.searchWhatComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchWhatComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.searchWhatComboBox.Properties.Appearance.Options.UseFont = true;
            this.searchWhatComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchWhatComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.searchWhatComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.searchWhatComboBox.Properties.AutoHeight = false;
            this.searchWhatComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchWhatComboBox.Properties.DropDownRows = 20;
            this.searchWhatComboBox.Properties.NullValuePrompt = null;
            this.searchWhatComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.searchWhatComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel2.SetRow(this.searchWhatComboBox, 1);
            this.searchWhatComboBox.Size = new System.Drawing.Size(214, 30);
            this.searchWhatComboBox.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label1, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.label1, 2);
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(16, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.label1.Name = "label1";
            this.myNormalTablePanel1.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(75, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Suchen &nach:";
            // 
            // searchInComboBox
            // 
            this.myNormalTablePanel2.SetColumn(this.searchInComboBox, 1);
            this.searchInComboBox.DisplayMember = null;
            this.searchInComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchInComboBox.Location = new System.Drawing.Point(74, 0);
            this.searchInComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 14, 7);
            this.searchInComboBox.Name = "searchInComboBox";
            this.searchInComboBox.Properties.AllowFocused = false;
            this.searchInComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchInComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.searchInComboBox.Properties.Appearance.Options.UseFont = true;
            this.searchInComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchInComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.searchInComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.searchInComboBox.Properties.AutoHeight = false;
            this.searchInComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchInComboBox.Properties.DropDownRows = 20;
            this.searchInComboBox.Properties.NullValuePrompt = null;
            this.searchInComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.searchInComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel2.SetRow(this.searchInComboBox, 0);
            this.searchInComboBox.Size = new System.Drawing.Size(214, 30);
            this.searchInComboBox.TabIndex = 5;
            // 
            // searchForComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.searchForComboBox, 2);
            this.searchForComboBox.DisplayMember = null;
            this.searchForComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchForComboBox.Location = new System.Drawing.Point(99, 16);
            this.searchForComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 14);
            this.searchForComboBox.Name = "searchForComboBox";
            this.searchForComboBox.Properties.AllowFocused = false;
            this.searchForComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.searchForComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.searchForComboBox.Properties.Appearance.Options.UseFont = true;
            this.searchForComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchForComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.searchForComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.searchForComboBox.Properties.AutoHeight = false;
            this.searchForComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchForComboBox.Properties.DropDownRows = 20;
            this.searchForComboBox.Properties.NullValuePrompt = null;
            this.searchForComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.searchForComboBox, 0);
            this.searchForComboBox.Size = new System.Drawing.Size(276, 30);
            this.searchForComboBox.TabIndex = 1;
            this.searchForComboBox.SelectedIndexChanged += new System.EventHandler(this.searchForComboBox_SelectedIndexChanged);
            this.searchForComboBox.EditValueChanged += new System.EventHandler(this.searchForComboBox_EditValueChanged);
            this.searchForComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchForComboBox_KeyDown);
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.label4, 0);
            this.label4.IsGrayed = false;
            this.label4.Location = new System.Drawing.Point(0, 80);
            this.label4.Name = "label4";
            this.myNormalTablePanel2.SetRow(this.label4, 2);
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Suchen &mit:";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonSearch.Appearance.Options.UseFont = true;
            this.buttonSearch.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonSearch.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonSearch, 3);
            this.buttonSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonSearch.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonSearch.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonSearch.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonSearch.Location = new System.Drawing.Point(380, 18);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(0, 2, 0, 14);
            this.buttonSearch.Name = "buttonSearch";
            this.myNormalTablePanel1.SetRow(this.buttonSearch, 0);
            this.buttonSearch.Size = new System.Drawing.Size(93, 26);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "&SUCHEN";
            this.buttonSearch.WantDrawFocusRectangle = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.label3, 0);
            this.label3.IsGrayed = false;
            this.label3.Location = new System.Drawing.Point(0, 43);
            this.label3.Name = "label3";
            this.myNormalTablePanel2.SetRow(this.label3, 1);
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "&Elemente:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel2.SetColumn(this.label2, 0);
            this.label2.IsGrayed = false;
            this.label2.Location = new System.Drawing.Point(0, 6);
            this.label2.Name = "label2";
            this.myNormalTablePanel2.SetRow(this.label2, 0);
            this.label2.Size = new System.Drawing.Size(58, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Suchen &in:";
            // 
            // buttonGoto
            // 
            this.buttonGoto.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonGoto.Appearance.Options.UseFont = true;
            this.buttonGoto.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonGoto.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonGoto, 2);
            this.buttonGoto.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonGoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonGoto.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonGoto.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonGoto.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonGoto.Location = new System.Drawing.Point(268, 0);
            this.buttonGoto.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonGoto.Name = "buttonGoto";
            this.tablePanel2.SetRow(this.buttonGoto, 0);
            this.buttonGoto.Size = new System.Drawing.Size(93, 26);
            this.buttonGoto.TabIndex = 0;
            this.buttonGoto.Text = "GEHE &ZU";
            this.buttonGoto.WantDrawFocusRectangle = true;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonClose.Appearance.Options.UseFont = true;
            this.buttonClose.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonClose.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonClose, 3);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonClose.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonClose.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonClose.Location = new System.Drawing.Point(366, 0);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
            this.buttonClose.Name = "buttonClose";
            this.tablePanel2.SetRow(this.buttonClose, 0);
            this.buttonClose.Size = new System.Drawing.Size(93, 26);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "SCHLIESSEN";
            this.buttonClose.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 376);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(489, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel2.Appearance.Options.UseBackColor = true;
            this.tablePanel2.AutoSize = false;
            this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel2.Controls.Add(this.myLoadingDarkSmallPictureBox1);
            this.tablePanel2.Controls.Add(this.buttonGoto);
            this.tablePanel2.Controls.Add(this.buttonClose);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel2.Location = new System.Drawing.Point(15, 9);
            this.tablePanel2.Name = "tablePanel2";
            this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel2.Size = new System.Drawing.Size(459, 26);
            this.tablePanel2.TabIndex = 0;
            // 
            // myLoadingDarkSmallPictureBox1
            // 
            this.tablePanel2.SetColumn(this.myLoadingDarkSmallPictureBox1, 0);
            this.myLoadingDarkSmallPictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLoadingDarkSmallPictureBox1.Location = new System.Drawing.Point(0, 1);
            this.myLoadingDarkSmallPictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.myLoadingDarkSmallPictureBox1.Name = "myLoadingDarkSmallPictureBox1";
            this.tablePanel2.SetRow(this.myLoadingDarkSmallPictureBox1, 0);
            this.myLoadingDarkSmallPictureBox1.Size = new System.Drawing.Size(24, 24);
            this.myLoadingDarkSmallPictureBox1.TabIndex = 54;
            this.myLoadingDarkSmallPictureBox1.TabStop = false;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(489, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.myNormalTablePanel2);
            this.myNormalTablePanel1.Controls.Add(this.label1);
            this.myNormalTablePanel1.Controls.Add(this.buttonExpandCollapse);
            this.myNormalTablePanel1.Controls.Add(this.searchForComboBox);
            this.myNormalTablePanel1.Controls.Add(this.buttonSearch);
            this.myNormalTablePanel1.Controls.Add(this.resultGridControl);
            this.myNormalTablePanel1.Controls.Add(this.lineUserControl2);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(489, 375);
            this.myNormalTablePanel1.TabIndex = 16;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.SetColumn(this.myNormalTablePanel2, 0);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.SetColumnSpan(this.myNormalTablePanel2, 4);
            this.myNormalTablePanel2.Controls.Add(this.label2);
            this.myNormalTablePanel2.Controls.Add(this.label3);
            this.myNormalTablePanel2.Controls.Add(this.label4);
            this.myNormalTablePanel2.Controls.Add(this.caseSensitiveCheckBox);
            this.myNormalTablePanel2.Controls.Add(this.wholeWordsCheckBox);
            this.myNormalTablePanel2.Controls.Add(this.searchMoreFieldsCheckBox);
            this.myNormalTablePanel2.Controls.Add(this.searchInComboBox);
            this.myNormalTablePanel2.Controls.Add(this.searchWithComboBox);
            this.myNormalTablePanel2.Controls.Add(this.searchWhatComboBox);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(16, 92);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel1.SetRow(this.myNormalTablePanel2, 2);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(457, 104);
            this.myNormalTablePanel2.TabIndex = 17;
            // 
            // SearchFindForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(489, 420);
            this.Controls.Add(this.myNormalTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(491, 452);
            this.Name = "SearchForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.searchForm_FormClosing);
            this.Load += new System.EventHandler(this.searchForm_Load);
            this.Shown += new System.EventHandler(this.searchForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.resultGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchMoreFieldsCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wholeWordsCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseSensitiveCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchWithComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchWhatComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchInComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchForComboBox.Properties)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.tablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myLoadingDarkSmallPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.myNormalTablePanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
