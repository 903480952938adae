using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Properties;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ProducerSkinManager = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

namespace NorvoFen.Main.Tools.SearchAndReplace;

/// <summary>
///   This form allows to search for words within all pages and articles.
/// </summary>
public partial class ReplaceForm : DevExpressXtraFormBase
{
    #region Private fields

    private WebPage? _selectedPage;
    private WebProjectFolder? _selectedProjectFolder;
    private StateMachineState _state;

    #endregion



    #region Constructors

    public ReplaceForm()
    {
        InitializeComponent();
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        myNormalTablePanel1.ShowGrid =
            FieldCreationImplTablePanel.ConfigShowGridTyped();

        resultGridView.Init();

        projectFolderGridColumn.Visible =
            MainHost.Instance.Project.PageManager.ProjectFolderCount() > 1;
    }

    #endregion



    #region Public properties

    public int SelectedArticleID { get; private set; }
    public int SelectedPageID { get; private set; }

    #endregion

    #region Private properties

    private bool isProjectFolderSelected => _selectedProjectFolder != null;
    private bool isPageSelected => _selectedPage != null;

    private int currentPageID => _selectedPage?.ID ?? 0;

    /// <summary>
    /// Returns child IDs first and the page itself last. With a project folder selected, it gives
    /// that folder's pages instead, and the page itself is not added.
    /// </summary>
    private IEnumerable<int> currentPageAndChildIDs
    {
        get
        {
            IntCollection result = [];

            if (_selectedProjectFolder is not null)
            {
                var currentPageAndChild =
                    MainHost.Instance.Project.PageManager
                        .GetAllChildPageIDsDeep(
                            _selectedProjectFolder.ID,
                            PageActiveMode.IgnoreIfInnactive,
                            PageDirtyMode.IncludingDirty,
                            StoreInformation.All);

                if (currentPageAndChild is not null &&
                    currentPageAndChild.Count > 0)
                {
                    result.AddRange(currentPageAndChild);
                }
            }
            else if (_selectedPage is not null)
            {
                var currentPageAndChild =
                    MainHost.Instance.Project.PageManager.GetAllChildPageIDsDeep(
                        _selectedPage.ID,
                        PageActiveMode.IgnoreIfInnactive,
                        PageDirtyMode.IncludingDirty,
                        StoreInformation.All);

                if (currentPageAndChild is not null &&
                    currentPageAndChild.Count > 0)
                {
                    result.AddRange(currentPageAndChild);
                }

                result.Add(
                    _selectedPage.ID); // must be after(!) the all child ids above (for correct ordering)
            }

            return result;
        }
    }

    /// <summary>
    /// Falls back to the selected page's folder, and to 0 when nothing is selected. With 0, the
    /// scoped query matches no folder.
    /// </summary>
    private int currentProjectFolderID =>
        _selectedProjectFolder?.ID ?? _selectedPage?.ProjectFolderID ?? 0;

    #endregion



    #region Public functions

    public override void DoUpdateUI(UpdateUIInformation? information)
    {
        if (!information.CanDoUpdateUI(UuiController))
        {
            return;
        }

        base.DoUpdateUI(information);

        buttonGoto.Enabled = true;

        switch (_state)
        {
            case StateMachineState.Initial:
            case StateMachineState.Cancelled:
            case StateMachineState.Finished:

                setEnabled(true);

                buttonSearch.Text = Resources.Str_UITools_SearchButtonSearchTextReplace;
                myLoadingDarkSmallPictureBox1.Visible = false;
                // The search is blocked for empty or whitespace-only text.
                buttonSearch.Enabled = searchForComboBox.Text.Trim().Length > 0;
                buttonClose.Enabled = true;
                buttonGoto.Visible = resultGridView.RowCount > 0;
                buttonGoto.Enabled = true;
                searchForComboBox.Enabled = true;
                replaceWithComboBox.Enabled = true;

                break;

            case StateMachineState.Running:

                setEnabled(false);

                buttonSearch.Text = Resources.Str_UITools_SearchButtonSearchTextStop;
                myLoadingDarkSmallPictureBox1.Visible = true;
                buttonSearch.Enabled = true;
                buttonGoto.Visible = false;
                buttonClose.Enabled = false;
                buttonGoto.Enabled = false;
                searchForComboBox.Enabled = false;
                replaceWithComboBox.Enabled = false;

                break;

            case StateMachineState.Canceling:

                setEnabled(false);

                myLoadingDarkSmallPictureBox1.Visible = false;
                buttonSearch.Enabled = false;
                buttonClose.Enabled = false;
                buttonGoto.Enabled = false;
                buttonGoto.Visible = false;
                searchForComboBox.Enabled = false;
                replaceWithComboBox.Enabled = false;

                break;
            default:
                throw new ZpMainException($"Unknown state „{_state}“.");
        }

        // Goto needs exactly one selected row, because buttonGoto_Click reads
        // GetSelectedRows()[0].
        buttonGoto.Enabled = buttonGoto.Enabled &&
                             resultGridView.SelectedRowsCount == 1;
    }

    #endregion

    #region Private functions

    private void setEnabled(bool enabled)
    {
        wholeWordsCheckBox.Enabled =
            searchMoreFieldsCheckBox.Enabled =
                caseSensitiveCheckBox.Enabled =
                    searchWithComboBox.Enabled =
                        searchWhatComboBox.Enabled =
                            searchInComboBox.Enabled =
                                label4.Enabled =
                                    label3.Enabled =
                                        label2.Enabled = enabled;
    }

    protected override async System.Threading.Tasks.Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        var searchInItems = searchInComboBox.Properties.Items;

        searchInItems.Add(
            new MyTuple<string, SearchInType>(
                Resources.Str_UITools_SearchGlobally,
                SearchInType.Globally));

        // Scope entries depend on what was passed in. Globally is always index 0, and the clamps
        // in restoreHistory rely on that.
        if (isProjectFolderSelected || isPageSelected)
        {
            searchInItems.Add(
                new MyTuple<string, SearchInType>(
                    Resources
                        .Str_UITools_SearchCurrentProjectFolder,
                    SearchInType
                        .CurrentProjectFolder));
        }

        if (isPageSelected)
        {
            searchInItems.Add(
                new MyTuple<string, SearchInType>(
                    Resources
                        .Str_UITools_SearchCurrentPageAndChildPages,
                    SearchInType
                        .CurrentPageAndChilds));

            searchInItems.Add(
                new MyTuple<string, SearchInType>(
                    Resources.Str_UITools_SearchCurrentPageOnly,
                    SearchInType.CurrentPage));
        }

        var searchWhatItems = searchWhatComboBox.Properties.Items;
        {
            searchWhatItems.Add(
                new MyTuple<string, SearchWhatType>(
                    Resources.Str_UITools_SearchArticlesAndPages,
                    SearchWhatType.ArticlesAndPages));

            searchWhatItems.Add(
                new MyTuple<string, SearchWhatType>(
                    Resources.Str_UITools_SearchArticlesOnly,
                    SearchWhatType.Articles));

            searchWhatItems.Add(new MyTuple<string, SearchWhatType>(
                Resources.Str_UITools_SearchPagesOnly,
                SearchWhatType.Pages));
        }

        var searchWithItems = searchWithComboBox.Properties.Items;
        {
            searchWithItems.Add(
                new MyTuple<string, SearchWithType>(
                    Resources.Str_UITools_SearchSubstringMatch,
                    SearchWithType.Substring));

            searchWithItems.Add(
                new MyTuple<string, SearchWithType>(
                    Resources.Str_UITools_SearchRegularExpressions,
                    SearchWithType.RegEx));
        }

        resultGridControl.DataSource = _lastSearchResultItems;
    }

    public void InitializeWithProjectFolder(WebProjectFolder pf)
    {
        _selectedProjectFolder = pf;
    }

    public void InitializeWithPage(WebPage? page)
    {
        _selectedPage = page;
    }

    private void doSearchAndReplace()
    {
        var pnSearchAndReplaceInfo = new SearchAndReplaceInfo
        { SearchFor = searchForComboBox.Text, ReplaceWith = replaceWithComboBox.Text };

        searchForComboBox.AddHistoryItem();
        replaceWithComboBox.AddHistoryItem();

        var lpTupleSearchIn = (MyTuple<string, SearchInType>)searchInComboBox.SelectedItem;
        pnSearchAndReplaceInfo.SearchIn = lpTupleSearchIn.Item2;

        var lpTupleSearchWhat = (MyTuple<string, SearchWhatType>)searchWhatComboBox
            .SelectedItem;

        pnSearchAndReplaceInfo.SearchWhat = lpTupleSearchWhat.Item2;

        var lpTupleSearchWith = (MyTuple<string, SearchWithType>)searchWithComboBox
            .SelectedItem;

        pnSearchAndReplaceInfo.SearchWith = lpTupleSearchWith.Item2;

        pnSearchAndReplaceInfo.SearchCaseSensitive = caseSensitiveCheckBox.Checked;
        pnSearchAndReplaceInfo.SearchWholeWords = wholeWordsCheckBox.Checked;
        pnSearchAndReplaceInfo.SearchMoreFields = searchMoreFieldsCheckBox.Checked;

        // Cleared on the UI thread before the worker starts, so no report can interleave with the
        // clear.
        _lastSearchResultItems.Clear();

        scanningBackgroundWorker.RunWorkerAsync(pnSearchAndReplaceInfo);
    }

    private void doSearchAndReplace(BackgroundWorker bw,
        SearchAndReplaceInfo? searchAndReplaceInfo)
    {
        if (searchAndReplaceInfo is null)
        {
            return;
        }

        if (searchAndReplaceInfo.SearchWith == SearchWithType.Substring)
        {
            doSearchAndReplaceSubstring(bw, searchAndReplaceInfo);
        }
        else
        {
            doSearchAndReplaceRegEx(bw, searchAndReplaceInfo);
        }
    }

    private void addResultListItem(ReplaceResultItem? item)
    {
        if (item is null)
        {
            return;
        }

        _lastSearchResultItems.Add(item);
    }

    private static string combine(IEnumerable<int> l, string separator) =>
        string.Join(separator, l.Select(i =>
            i.ToString(System.Globalization.CultureInfo.InvariantCulture)));

    private void doSearchAndReplaceSubstring(BackgroundWorker bw,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        var originalSearchFor = searchAndReplaceInfo.SearchFor;

        // escaping, step 1
        searchAndReplaceInfo.SearchFor = searchAndReplaceInfo.SearchFor?.Replace(
            "'", "''");

        // escaping, step 2 (each LIKE gets ESCAPE '\' before the query runs)
        searchAndReplaceInfo.SearchFor = searchAndReplaceInfo.SearchFor?.Replace(
            "\\", "\\\\").Replace("%", "\\%");

        // escaping, step 3
        searchAndReplaceInfo.SearchFor = searchAndReplaceInfo.SearchFor?.Replace(
            "_", "\\_");

        // The test uses the escaped text. Only when it is an integer is an ID equality clause
        // appended, so a numeric search also finds a page or element by its ID.
        var searchForIsInteger =
            ConvertHelper.IsInteger(searchAndReplaceInfo.SearchFor);

        string? sqlScript;
        switch (searchAndReplaceInfo.SearchWhat)
        {
            case SearchWhatType.ArticlesAndPages:

                switch (searchAndReplaceInfo.SearchIn)
                {
                    case SearchInType.Globally:
                        // "{{PageItem.RealTableName}}" in an interpolated string yields the
                        // literal token {PageItem.RealTableName}, which prepareSql swaps for the
                        // table name. Non-interpolated strings in this file write the token with
                        // single braces, which gives the same result.
                        sqlScript = $@"SELECT TOP 50 
      
	[Page].[ID] AS PageID_, 
	[Page].[Name] AS PageName_, 
	[Page].[Active] AS PageIsActive_, 
	[Page].[Visible] AS PageIsVisible_, 
	[{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
	[{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
	[{{PageItem.RealTableName}}].[ID] AS PageItemID_, 

	[Page].[Name] AS SearchIn01_, 
	[Page].[Description] AS SearchIn02_, 
	[Page].[Title] AS SearchIn03_, 
	[Page].[ID] AS SearchIn04_, 
	[{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
	[{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
	[{{PageItem.RealTableName}}].[Index] AS SearchIn07_,
	[Page].[FileName] AS SearchIn08_, 
	[Page].[TargetUrl] AS SearchIn09_, 
	[Page].[Folder] AS SearchIn10_, 
	[Page].[FileType] AS SearchIn11_

FROM [Page] 
	LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 

WHERE 
	[Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
	OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
	OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
	OR [{{PageItem.RealTableName}}].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
	OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        // These additions are appended after the open OR list. In the scoped
                        // variants the closing " ) " must come after them, so that the scope
                        // condition wraps every alternative.
                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } 
OR [{{PageItem.RealTableName}}].[ID]={searchAndReplaceInfo.SearchFor} ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        break;

                    case SearchInType.CurrentProjectFolder:
                        sqlScript = $@"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
    
    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
    [{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn07_,
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_
    
FROM [Page] 
	LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
   
WHERE 
     [Page].[ProjectFolderID]={currentProjectFolderID} 
     AND ( 
        [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
     OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
     OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
     OR [{{PageItem.RealTableName}}].[Name] LIKE '%{
                             searchAndReplaceInfo
                                 .SearchFor
                         }%' 
     OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } 
OR [{{PageItem.RealTableName}}].[ID]={searchAndReplaceInfo.SearchFor} ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        // This closes the parenthesis opened after "AND (". Without it, the WHERE
                        // clause would be unbalanced.
                        sqlScript += " ) ";

                        break;

                    case SearchInType.CurrentPageAndChilds:
                        sqlScript = $@"SELECT TOP 50 
                         
   [Page].[ID] AS PageID_, 
   [Page].[Name] AS PageName_, 
   [Page].[Active] AS PageIsActive_, 
   [Page].[Visible] AS PageIsVisible_, 
   [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
   [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
   [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
   
   [Page].[Name] AS SearchIn01_, 
   [Page].[Description] AS SearchIn02_, 
   [Page].[Title] AS SearchIn03_, 
   [Page].[ID] AS SearchIn04_, 
   [{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
   [{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
   [{{PageItem.RealTableName}}].[Index] AS SearchIn07_, 
   [Page].[FileName] AS SearchIn08_, 
   [Page].[TargetUrl] AS SearchIn09_, 
   [Page].[Folder] AS SearchIn10_, 
   [Page].[FileType] AS SearchIn11_
   
FROM [Page] 
   LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
   
WHERE 
   [Page].[ID] IN ({combine(currentPageAndChildIDs, ",")}) 
   AND ( 
      [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [{{PageItem.RealTableName}}].[Name] LIKE '%{
                            searchAndReplaceInfo
                                .SearchFor
                        }%' 
   OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } 
OR [{{PageItem.RealTableName}}].[ID]={searchAndReplaceInfo.SearchFor} ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    // Page-only scope has no integer or extra-field clauses appended, unlike the
                    // other scopes. Only the five base fields are searched here.
                    case SearchInType.CurrentPage:
                        sqlScript = $@"SELECT TOP 50 

     [Page].[ID] AS PageID_, 
     [Page].[Name] AS PageName_, 
     [Page].[Active] AS PageIsActive_, 
     [Page].[Visible] AS PageIsVisible_, 
     [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
     [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
     [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 

    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
    [{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn07_, 
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_

FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON 
    [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 

WHERE 
    [Page].[ID]={currentPageID} 
    AND 
    ( 
        [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
        OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
        OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
        OR [{{PageItem.RealTableName}}].[Name] LIKE '%{
                            searchAndReplaceInfo
                                .SearchFor
                        }%' 
        OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
    ) ";

                        break;
                    default:
                        throw new ZpMainException();
                }

                break;

            case SearchWhatType.Pages:
                switch (searchAndReplaceInfo.SearchIn)
                {
                    case SearchInType.Globally:
                        // Pages-only queries still select PageItemIsActive_, aliased from the page
                        // flag. fillTableToResultList and the grid styling read that column
                        // unconditionally.
                        sqlScript = $@"SELECT TOP 50 
                         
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
      [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        break;

                    case SearchInType.CurrentProjectFolder:
                        sqlScript = $@"SELECT TOP 50 
   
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
   [Page].[ProjectFolderID]={currentProjectFolderID} 
   AND ( 
      [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    case SearchInType.CurrentPageAndChilds:
                        sqlScript = $@"SELECT TOP 50 
                 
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
	[Page].[ID] IN ({combine(currentPageAndChildIDs, ",")}) 
	AND ( 
		   [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
		OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
		OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = $@"OR [Page].[ID]={
                                searchAndReplaceInfo.SearchFor
                            } ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    case SearchInType.CurrentPage:
                        sqlScript = $@"SELECT TOP 50 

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
   [Page].[ID]={currentPageID} 
   AND ( 
      [Page].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Title] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [Page].[Description] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   ) ";

                        break;
                    default:
                        throw new ZpMainException();
                }

                break;

            case SearchWhatType.Articles:
                switch (searchAndReplaceInfo.SearchIn)
                {
                    case SearchInType.Globally:
                        sqlScript = $@"SELECT TOP 50 
  
  [Page].[ID] AS PageID_, 
  [Page].[Name] AS PageName_, 
  [Page].[Active] AS PageIsActive_, 
  [Page].[Visible] AS PageIsVisible_, 
  [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
  [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
  [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
  
  [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
  [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
  [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
  [Page].[FileName] AS SearchIn04_, 
  [Page].[TargetUrl] AS SearchIn05_, 
  [Page].[Folder] AS SearchIn06_, 
  [Page].[FileType] AS SearchIn07_
  
FROM [Page] 
  LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
  
WHERE 
     [{{PageItem.RealTableName}}].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
  OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        // This is a plain concatenation, not an interpolation. The single-brace
                        // token comes out literally and prepareSql still resolves it.
                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = "OR [{PageItem.RealTableName}].[ID]=" +
                                                    searchAndReplaceInfo
                                                        .SearchFor +
                                                    " ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        break;

                    case SearchInType.CurrentProjectFolder:
                        sqlScript = $@"SELECT TOP 50 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
    
    [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
    
WHERE 
    [Page].[ProjectFolderID]={currentProjectFolderID} 
    AND ( 
       [{{PageItem.RealTableName}}].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
    OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = "OR [{PageItem.RealTableName}].[ID]=" +
                                                    searchAndReplaceInfo
                                                        .SearchFor +
                                                    " ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    case SearchInType.CurrentPageAndChilds:
                        sqlScript = $@"SELECT TOP 50 
   
   [Page].[ID] AS PageID_, 
   [Page].[Name] AS PageName_, 
   [Page].[Active] AS PageIsActive_, 
   [Page].[Visible] AS PageIsVisible_, 
   [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
   [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
   [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
   
   [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
   [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
   [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
   [Page].[FileName] AS SearchIn04_, 
   [Page].[TargetUrl] AS SearchIn05_, 
   [Page].[Folder] AS SearchIn06_, 
   [Page].[FileType] AS SearchIn07_
   
FROM [Page] 
   LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
   
WHERE 
   [Page].[ID] IN ({combine(currentPageAndChildIDs, ",")}) 
   AND ( 
      [{{PageItem.RealTableName}}].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = "OR [{PageItem.RealTableName}].[ID]=" +
                                                    searchAndReplaceInfo
                                                        .SearchFor +
                                                    " ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    case SearchInType.CurrentPage:
                        sqlScript = $@"SELECT TOP 50 
   
   [Page].[ID] AS PageID_, 
   [Page].[Name] AS PageName_, 
   [Page].[Active] AS PageIsActive_, 
   [Page].[Visible] AS PageIsVisible_, 
   [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
   [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
   [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
   
   [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
   [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
   [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
   [Page].[FileName] AS SearchIn04_, 
   [Page].[TargetUrl] AS SearchIn05_, 
   [Page].[Folder] AS SearchIn06_, 
   [Page].[FileType] AS SearchIn07_
   
FROM [Page] 
   LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
   
WHERE 
   [Page].[ID]={currentPageID} 
   AND ( 
      [{{PageItem.RealTableName}}].[Name] LIKE '%{searchAndReplaceInfo.SearchFor}%' 
   OR [{{PageItem.RealTableName}}].[Index] LIKE '%{searchAndReplaceInfo.SearchFor}%' ";

                        if (searchForIsInteger)
                        {
                            var sqlScriptAddition = "OR [{PageItem.RealTableName}].[ID]=" +
                                                    searchAndReplaceInfo
                                                        .SearchFor +
                                                    " ";

                            sqlScript += sqlScriptAddition;
                        }

                        if (searchAndReplaceInfo.SearchMoreFields)
                        {
                            var sqlScriptAddition = $@"OR [Page].[FileName] LIKE '%{
                                searchAndReplaceInfo.SearchFor
                            }%' 
OR [Page].[TargetUrl] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[Folder] LIKE '%{searchAndReplaceInfo.SearchFor}%'  
OR [Page].[FileType] LIKE '%{
                                searchAndReplaceInfo
                                    .SearchFor
                            }%'  ";

                            sqlScript += sqlScriptAddition;
                        }

                        sqlScript += " ) ";

                        break;

                    default:
                        throw new ZpMainException();
                }

                break;

            default:
                throw new ZpMainException();
        }

        if (string.IsNullOrEmpty(sqlScript))
        {
            throw new ZpMainException();
        }

        sqlScript = Regex.Replace(sqlScript, @"(LIKE '(?:[^']|'')*')", @"$1 ESCAPE '\'");

        var dataTable =
            MainHost.Instance.Project.DataQuerier?.ExecuteTable(
                prepareSql(sqlScript), new NorvoFen.Data.Caching.DataCacheInformation("Page", "PageItem"));

        fillTableToResultList(bw, dataTable, originalSearchFor,
            searchAndReplaceInfo);
    }

    /// <summary>
    /// Regex mode filters only by scope in SQL, with no text condition and no row limit. Every row
    /// within the scope is passed on to be matched and replaced in memory.
    /// </summary>
    private void doSearchAndReplaceRegEx(BackgroundWorker bw,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        var originalSearchFor = searchAndReplaceInfo.SearchFor;

        string? sqlScript;
        switch (searchAndReplaceInfo.SearchWhat)
        {
            case SearchWhatType.ArticlesAndPages:
                switch (searchAndReplaceInfo.SearchIn)
                {
                    case SearchInType.Globally:
                        // This string is verbatim but not interpolated, so single braces already
                        // give the literal token.
                        sqlScript = @"SELECT 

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
    LEFT OUTER JOIN [{PageItem.RealTableName}] ON [{PageItem.RealTableName}].[PageID]=[Page].[ID] ";

                        break;

                    case SearchInType.CurrentProjectFolder:
                        sqlScript = $@"SELECT 

   [Page].[ID] AS PageID_, 
   [Page].[Name] AS PageName_, 
   [Page].[Active] AS PageIsActive_, 
   [Page].[Visible] AS PageIsVisible_, 
   [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
   [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
   [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 

   [Page].[Name] AS SearchIn01_, 
   [Page].[Description] AS SearchIn02_, 
   [Page].[Title] AS SearchIn03_, 
   [Page].[ID] AS SearchIn04_, 
   [{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
   [{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
   [{{PageItem.RealTableName}}].[Index] AS SearchIn07_, 
   [Page].[FileName] AS SearchIn08_, 
   [Page].[TargetUrl] AS SearchIn09_, 
   [Page].[Folder] AS SearchIn10_, 
   [Page].[FileType] AS SearchIn11_
    
FROM [Page] 
   LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
    
WHERE 
   [Page].[ProjectFolderID]={currentProjectFolderID} ";

                        break;
                    case SearchInType.CurrentPageAndChilds:
                        // The ID list is joined in by concatenation because the string is not
                        // interpolated.
                        sqlScript = @"SELECT 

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
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + ") ";

                        break;
                    case SearchInType.CurrentPage:
                        sqlScript = $@"SELECT 
                 
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 

    [Page].[Name] AS SearchIn01_, 
    [Page].[Description] AS SearchIn02_, 
    [Page].[Title] AS SearchIn03_, 
    [Page].[ID] AS SearchIn04_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn05_, 
    [{{PageItem.RealTableName}}].[Name] AS SearchIn06_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn07_, 
    [Page].[FileName] AS SearchIn08_, 
    [Page].[TargetUrl] AS SearchIn09_, 
    [Page].[Folder] AS SearchIn10_, 
    [Page].[FileType] AS SearchIn11_

FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 

WHERE 
    [Page].[ID]={currentPageID} ";

                        break;
                    default:
                        throw new ZpMainException();
                }

                break;

            case SearchWhatType.Pages:
                switch (searchAndReplaceInfo.SearchIn)
                {
                    case SearchInType.Globally:
                        sqlScript = $@"SELECT 
                         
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

                        break;
                    case SearchInType.CurrentProjectFolder:
                        sqlScript = $@"SELECT 
    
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
    [Page].[ProjectFolderID]={currentProjectFolderID} ";

                        break;

                    case SearchInType.CurrentPageAndChilds:
                        sqlScript = $@"SELECT 
    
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
    [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + ") ";

                        break;

                    case SearchInType.CurrentPage:
                        sqlScript = $@"SELECT 
    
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
    [Page].[ID]={currentPageID} ";

                        break;
                    default:
                        throw new ZpMainException();
                }

                break;

            case SearchWhatType.Articles:
                if (searchAndReplaceInfo.SearchIn == SearchInType.Globally)
                {
                    sqlScript = $@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
    
    [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] ";
                }
                else if (searchAndReplaceInfo.SearchIn ==
                         SearchInType.CurrentProjectFolder)
                {
                    sqlScript = $@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
    
    [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
    
WHERE 
    [Page].[ProjectFolderID]={currentProjectFolderID} ";
                }
                else if (searchAndReplaceInfo.SearchIn ==
                         SearchInType.CurrentPageAndChilds)
                {
                    sqlScript = $@"SELECT 
   
   [Page].[ID] AS PageID_, 
   [Page].[Name] AS PageName_, 
   [Page].[Active] AS PageIsActive_, 
   [Page].[Visible] AS PageIsVisible_, 
   [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
   [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
   [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
   
   [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
   [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
   [{{PageItem.RealTableName}}].[ID] AS SearchIn03_,
   [Page].[FileName] AS SearchIn04_, 
   [Page].[TargetUrl] AS SearchIn05_, 
   [Page].[Folder] AS SearchIn06_, 
   [Page].[FileType] AS SearchIn07_
   
FROM [Page] 
   LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
   
WHERE 
   [Page].[ID] IN (" + combine(currentPageAndChildIDs, ",") + ") ";
                }
                else if (searchAndReplaceInfo.SearchIn == SearchInType.CurrentPage)
                {
                    sqlScript = $@"SELECT 
    
    [Page].[ID] AS PageID_, 
    [Page].[Name] AS PageName_, 
    [Page].[Active] AS PageIsActive_, 
    [Page].[Visible] AS PageIsVisible_, 
    [{{PageItem.RealTableName}}].[Active] AS PageItemIsActive_, 
    [{{PageItem.RealTableName}}].[Name] AS PageItemName_, 
    [{{PageItem.RealTableName}}].[ID] AS PageItemID_, 
    
    [{{PageItem.RealTableName}}].[Name] AS SearchIn01_, 
    [{{PageItem.RealTableName}}].[Index] AS SearchIn02_, 
    [{{PageItem.RealTableName}}].[ID] AS SearchIn03_, 
    [Page].[FileName] AS SearchIn04_, 
    [Page].[TargetUrl] AS SearchIn05_, 
    [Page].[Folder] AS SearchIn06_, 
    [Page].[FileType] AS SearchIn07_
    
FROM [Page] 
    LEFT OUTER JOIN [{{PageItem.RealTableName}}] ON [{{PageItem.RealTableName}}].[PageID]=[Page].[ID] 
    
WHERE 
    [Page].[ID]={currentPageID} ";
                }
                else
                {
                    throw new ZpMainException();
                }

                break;
            default:
                throw new ZpMainException();
        }

        if (string.IsNullOrEmpty(sqlScript))
        {
            throw new ZpMainException();
        }

        var dataTable =
            MainHost.Instance.Project.DataQuerier?.ExecuteTable(
                prepareSql(sqlScript), new NorvoFen.Data.Caching.DataCacheInformation("Page", "PageItem"));

        // Unlike the substring path, SearchFor is not rewritten here, so originalSearchFor equals
        // the text the user entered.
        fillTableToResultList(bw, dataTable, originalSearchFor!,
            searchAndReplaceInfo);
    }

    /// <summary>
    /// This resolves the table-name placeholder shared by all queries. Null or empty input is
    /// returned unchanged.
    /// </summary>
    private static string? prepareSql(string? sql)
    {
        if (!string.IsNullOrEmpty(sql))
        {
            sql = sql?.Replace("{PageItem.RealTableName}", "PageItem");
        }

        return sql;
    }

    /// <summary>
    /// Runs on the worker thread. For each row it rechecks the hit, applies the replacement to the
    /// stored page and element, saves them, and reports the item to the UI thread through
    /// ReportProgress. It reads no controls, so it is static.
    /// </summary>
    private static void fillTableToResultList(BackgroundWorker? bw,
        DataTable? table, string originalSearchFor,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        // The SQL LIKE match ignores case and word boundaries, and regex mode has no text
        // condition at all. So when either option is set, or in regex mode, this regex re-checks
        // each row against the search text (in regex mode the pattern as entered). Otherwise the
        // pattern stays empty, no row is re-checked, and every row the query returns is accepted.
        var searchForRegex = string.Empty;
        var searchForRegexOptions = RegexOptions.None;
        var isRegEx = searchAndReplaceInfo.SearchWith == SearchWithType.RegEx;
        if (searchAndReplaceInfo.SearchCaseSensitive ||
            searchAndReplaceInfo.SearchWholeWords || isRegEx)
        {
            var searchForPattern = isRegEx
                ? originalSearchFor
                : StringHelper.EscapeRXPattern(originalSearchFor);
            if (searchAndReplaceInfo.SearchWholeWords)
            {
                searchForRegex = @"\b(?:" +
                                 searchForPattern +
                                 @")\b";
            }
            else
            {
                searchForRegex = searchForPattern ??
                                 string.Empty;
            }

            if (searchAndReplaceInfo.SearchCaseSensitive)
            {
                searchForRegexOptions = RegexOptions.Singleline;
            }
            else
            {
                searchForRegexOptions = RegexOptions.IgnoreCase |
                                        RegexOptions.Singleline;
            }
        }

        var searchForRegexCompiled =
            new Regex(searchForRegex, searchForRegexOptions);
        var processedPageIDs = new HashSet<int>();

        if (table != null)
        {
            foreach (DataRow lpRow in table.Rows)
            {
                CancelHelper.CheckThrowCancel(bw);

                var isOk = true;
                if (searchAndReplaceInfo.SearchCaseSensitive ||
                    searchAndReplaceInfo.SearchWholeWords || isRegEx)
                {
                    var concatSearchInFields = string.Empty;
                    // SearchIn01_ up to SearchIn11_ are the searchable columns each query selects.
                    // Pages-only queries stop at 08 and articles-only queries at 07, so the loop
                    // ends at the first missing column. Any column added to a query must keep the
                    // numbering gap-free.
                    for (var i = 1; i <= 11; i++)
                    {
                        var fieldNameSearchIn = $"SearchIn{i:00}_";
                        if (!table.Columns.Contains(fieldNameSearchIn))
                        {
                            break;
                        }

                        // Fields are joined with a leading space, so a whole-word boundary can
                        // fall between two fields. A hit can also span the end of one field and
                        // the start of the next.
                        concatSearchInFields += @" " +
                                                DBHelper.ReadFieldString(
                                                    lpRow[fieldNameSearchIn]);
                    }

                    if (!searchForRegexCompiled.IsMatch(concatSearchInFields))
                    {
                        isOk = false;
                    }
                }

                if (isOk)
                {
                    // This query column may be "PageItemIsActive_" even when no element is joined.
                    // The pages-only queries alias [Page].[Active] under that name, so
                    // ArticleIsActive then mirrors the page flag.
                    var resultItem = new ReplaceResultItem
                    {
                        DisplayTextPage = DBHelper
                            .ReadFieldString(lpRow["PageName_"])
                            ?.Trim(),
                        PageIsActive =
                            DBHelper.ReadFieldBoolean(lpRow["PageIsActive_"]),
                        ArticleIsActive =
                            DBHelper.ReadFieldBoolean(
                                lpRow["PageItemIsActive_"]),
                        PageIsVisible =
                            DBHelper.ReadFieldBoolean(lpRow["PageIsVisible_"])
                    };

                    if (string.IsNullOrEmpty(resultItem.DisplayTextPage))
                    {
                        resultItem.DisplayTextPage =
                            Resources.Str_UITools_SearchNoTitle;
                    }

                    resultItem.PageID =
                        DBHelper.ReadFieldInteger(lpRow["PageID_"]);

                    // Only queries that join the element table select PageItemName_. Without it,
                    // ArticleID stays 0 and postProcessResultItem skips the element.
                    if (table.Columns.Contains("PageItemName_"))
                    {
                        resultItem.DisplayTextArticle =
                            DBHelper.ReadFieldString(lpRow["PageItemName_"]);

                        resultItem.DisplayTextArticle =
                            resultItem.DisplayTextArticle?.Trim();

                        if (string.IsNullOrEmpty(resultItem.DisplayTextArticle))
                        {
                            resultItem.DisplayTextArticle =
                                Resources.Str_UITools_SearchNoTitle;
                        }

                        resultItem.ArticleID =
                            DBHelper.ReadFieldInteger(lpRow["PageItemID_"]);
                    }

                    // This step changes data. Every accepted row is rewritten and saved, not only
                    // listed. A page that appears in several joined rows is processed only in the
                    // first of them.
                    postProcessResultItem(resultItem, bw, originalSearchFor,
                        searchAndReplaceInfo, processedPageIDs);

                    // Fills the path cache while still on the worker thread, so the grid does not
                    // have to build it when it first draws the row.
                    resultItem.Calculate();

                    // The item crosses to the UI thread here. The shared binding list must only be
                    // changed there, in the ProgressChanged handler.
                    bw?.ReportProgress(0, resultItem);
                }
            }
        }
    }

    private static void postProcessResultItem(
        ReplaceResultItem resultItem, BackgroundWorker? bw,
        string originalSearchFor, SearchAndReplaceInfo searchAndReplaceInfo,
        HashSet<int> processedPageIDs)
    {
        CancelHelper.CheckThrowCancel(bw);

        if (resultItem.PageID > 0 && processedPageIDs.Add(resultItem.PageID))
        {
            postProcessResultItemPage(resultItem, originalSearchFor,
                searchAndReplaceInfo);
        }

        if (resultItem.ArticleID > 0)
        {
            postProcessResultItemArticle(resultItem, originalSearchFor,
                searchAndReplaceInfo);
        }
    }

    /// <summary>
    /// Each field is replaced and counted separately. The page is saved only when at least one
    /// field changed, which avoids needless writes. FolderName and the others beyond Title are
    /// touched only with "more fields" set, matching the query columns.
    /// </summary>
    private static void postProcessResultItemPage(
        ReplaceResultItem resultItem, string originalSearchFor,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        var page = MainHost.Instance.Project.PageManager.GetPageByID(
            resultItem.PageID);

        if (page is not null)
        {
            // Articles only: the page's name, description and title are not searched, so they stay.
            if (searchAndReplaceInfo.SearchWhat != SearchWhatType.Articles)
            {
                page.Name = doReplace(page.Name, resultItem, originalSearchFor,
                    searchAndReplaceInfo);

                page.Description = doReplace(page.Description, resultItem,
                    originalSearchFor, searchAndReplaceInfo);

                page.Title = doReplace(page.Title, resultItem, originalSearchFor,
                    searchAndReplaceInfo);
            }

            if (searchAndReplaceInfo.SearchMoreFields)
            {
                page.FileName = doReplace(page.FileName, resultItem,
                    originalSearchFor, searchAndReplaceInfo);

                page.TargetUrl = doReplace(page.TargetUrl, resultItem,
                    originalSearchFor, searchAndReplaceInfo);

                page.FolderName = doReplace(page.FolderName, resultItem,
                    originalSearchFor, searchAndReplaceInfo);

                page.FileType = doReplace(page.FileType, resultItem,
                    originalSearchFor, searchAndReplaceInfo);
            }

            // The counter is shared with the element step and accumulates per item. Here it is
            // still only the page's count, because the page is processed before the element.
            if (resultItem.NumberOfReplacedOccurrences > 0)
            {
                page.Store();
            }
        }
    }

    /// <summary>
    /// Replaces text in the element name and in every string value its style defines. The element
    /// is saved only if the item's total count is above 0. That total may already include page
    /// changes, so an unchanged element can still be saved.
    /// </summary>
    private static void postProcessResultItemArticle(
        ReplaceResultItem resultItem, string originalSearchFor,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        var article =
            MainHost.Instance.Project.ArticleManager.GetArticleByID(
                resultItem.ArticleID);

        if (article is null)
        {
            return;
        }

        article.Name = doReplace(article.Name, resultItem, originalSearchFor,
            searchAndReplaceInfo);

        var style = article.GetStyle();

        if (style is not null)
        {
            foreach (var fieldDefinition in
                     style.GetFieldDefinitionsAllFlat())
            {
                // Non-string values become null through 'as', and doReplace returns null
                // unchanged. Such fields are therefore skipped.
                var oldValue =
                    article.Values[fieldDefinition.Name ?? string.Empty] as
                        string;

                var nnOldNumberOfReplacedOccurrens =
                    resultItem.NumberOfReplacedOccurrences;

                var newValue = doReplace(oldValue, resultItem,
                    originalSearchFor, searchAndReplaceInfo);

                // If the count did not move, the field is left untouched, so non-string values are
                // never written back.
                if (nnOldNumberOfReplacedOccurrens ==
                    resultItem.NumberOfReplacedOccurrences)
                {
                    continue;
                }

                article.Values[fieldDefinition.Name ?? string.Empty] = newValue;
            }
        }

        if (resultItem.NumberOfReplacedOccurrences > 0)
        {
            article.Store();
        }
    }

    /// <summary>
    /// Returns the text unchanged, and counts nothing, for null, empty or no-change input. The
    /// count goes up by one per changed field, not per occurrence. For example, "a-a" with "a"
    /// replaced by "b" adds 1.
    /// </summary>
    private static string? doReplace(
        string? text, ReplaceResultItem resultItem, string originalSearchFor,
        SearchAndReplaceInfo searchAndReplaceInfo)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        // The regex is rebuilt on every call from the same settings. In RegEx mode the pattern is
        // the search text as entered; otherwise it is escaped, so the literal text is replaced.
        var replaceRegex = searchAndReplaceInfo.GetReplaceRegex(originalSearchFor);
        var replacementString = searchAndReplaceInfo.GetReplacementString();
        var replacedText = replaceRegex.Replace(text, replacementString);

        if (replacedText == text)
        {
            return text;
        }

        resultItem.NumberOfReplacedOccurrences++;
        return replacedText;
    }

    private void saveHistory()
    {
        searchForComboBox.SaveHistory();
        replaceWithComboBox.SaveHistory();

        SaveState(searchForComboBox);
        SaveState(replaceWithComboBox);
        SaveState(searchInComboBox);
        SaveState(searchWhatComboBox);
        SaveState(searchWithComboBox);
        SaveState(caseSensitiveCheckBox);
        SaveState(wholeWordsCheckBox);
        SaveState(searchMoreFieldsCheckBox);
    }

    private void restoreHistory()
    {
        searchForComboBox.LoadHistory();
        replaceWithComboBox.LoadHistory();

        RestoreState(searchForComboBox);
        RestoreState(replaceWithComboBox);
        RestoreState(searchInComboBox);
        RestoreState(searchWhatComboBox);
        RestoreState(searchWithComboBox);
        RestoreState(caseSensitiveCheckBox);
        RestoreState(wholeWordsCheckBox);
        RestoreState(searchMoreFieldsCheckBox);

        // Restored indices can be -1, or out of range if the list is shorter, for example when
        // scope items depend on the selection. Clamping to 0 makes the casts in doSearchAndReplace
        // safe.
        searchInComboBox.SelectedIndex =
            Math.Max(0, searchInComboBox.SelectedIndex);

        searchWhatComboBox.SelectedIndex =
            Math.Max(0, searchWhatComboBox.SelectedIndex);

        searchWithComboBox.SelectedIndex =
            Math.Max(0, searchWithComboBox.SelectedIndex);
    }

    private void buttonGoto_Click(object? sender, EventArgs e)
    {
        // Only reached with exactly one selected row, because UpdateUI enables the button only
        // then. The button's DialogResult.OK then closes the form, and the caller reads the
        // selected IDs.
        var result =
            (ReplaceResultItem)resultGridView.GetRow(resultGridView
                .GetSelectedRows()[0]);

        SelectedPageID = result.PageID;
        SelectedArticleID = result.ArticleID;
    }

    private void searchForComboBox_SelectedIndexChanged(object? sender,
        EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void replaceWithComboBox_SelectedIndexChanged(object? sender,
        EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private async void ReplaceForm_Load(object? sender, EventArgs e)
    {
        try
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // Lists must be filled before restoreHistory, or the restored indices would point into
            // empty lists.
            await InitiallyFillLists();

            restoreHistory();

            WinFormsPersistanceHelper.RestoreState(
                MainHost.Instance.ApplicationLifetimeStorage, this);

            CenterToParent();

            await FillItemToControls();

            PerformUpdateUI(null);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void ReplaceForm_FormClosing(object? sender,
        FormClosingEventArgs e)
    {
        // Closing is blocked while the worker runs, because it reports items to this form and
        // changes project data.
        switch (_state)
        {
            case StateMachineState.Running:
            case StateMachineState.Canceling:
                e.Cancel = true;
                return;
        }

        WinFormsPersistanceHelper.SaveState(
            MainHost.Instance.ApplicationLifetimeStorage,
            this);

        saveHistory();

        // Any hit means data may have been changed, so the current page is rebuilt to show the
        // replacements.
        if (_lastSearchResultItems.Count > 0)
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                AppCommandTypes.BuildWebsiteCurrentPage);
        }
    }

    private void buttonSearch_Click(object? sender, EventArgs e)
    {
        switch (_state)
        {
            case StateMachineState.Initial:
            case StateMachineState.Cancelled:
            case StateMachineState.Finished:
                if (MainHost.Instance.MessageBoxShow(
                        new MyMessageBoxInformation
                        {
                            Owner = this,
                            Text = Resources.SR_ConfirmReplaceAll,
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2
                        }.SetButtonText(DialogResult.Yes,
                                Resources.SR_ReplaceAll)
                            .SetButtonText(DialogResult.No,
                                Resources.SR_Cancel)) != DialogResult.Yes)
                {
                    return;
                }

                // The state must change before the worker starts, so UpdateUI disables the inputs
                // and FormClosing refuses to close mid-run.
                _state = StateMachineState.Running;
                PerformUpdateUI(null);

                doSearchAndReplace();
                break;

            case StateMachineState.Running:
            case StateMachineState.Canceling:
                _state = StateMachineState.Canceling;
                PerformUpdateUI(null);

                scanningBackgroundWorker.CancelAsync();

                // Pumps messages while waiting, so ProgressChanged and RunWorkerCompleted can
                // still run. RunWorkerCompleted sets Finished, which this loop then overwrites
                // with Cancelled.
                while (scanningBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                _state = StateMachineState.Cancelled;
                PerformUpdateUI(null);

                break;
        }
    }

    private void wordGenerationBackgroundWorker_DoWork(object? sender,
        DoWorkEventArgs e)
    {
        // The worker thread does not inherit the UI culture, so it is applied before resource
        // strings or formatting are used.
        MainHost.Instance.ApplyCulture();

        var bw = (BackgroundWorker?)sender;
        var lpAddHistoryItemAsyncParameter =
            (SearchAndReplaceInfo?)e.Argument;

        try
        {
            doSearchAndReplace(bw, lpAddHistoryItemAsyncParameter);
        }
        catch (OperationCanceledException)
        {
            // Setting Cancel makes RunWorkerCompleted see a cancelled run instead of an error.
            e.Cancel = true;
        }
        catch (Exception ex)
        {
            if (CancelHelper.IsOperationCanceledException(ex))
            {
                e.Cancel = true;
            }
            else
            {
                throw;
            }
        }
    }

    private void wordGenerationBackgroundWorker_ProgressChanged(object? sender,
        ProgressChangedEventArgs e)
    {
        var item = (ReplaceResultItem?)e.UserState;

        addResultListItem(item);
    }

    private void wordGenerationBackgroundWorker_RunWorkerCompleted(
        object? sender, RunWorkerCompletedEventArgs e)
    {
        try
        {
            if (e.Error != null &&
                !CancelHelper.IsOperationCanceledException(e.Error))
            {
                // nolint-next-line("CA1303")
                LogAndTraceHelper.LogError(e.Error,
                    "Error during background searching.");

                throw new ApplicationException(
                    Resources.SR_SearchForm_ErrorDuringBackgroundSearching,
                    e.Error);
            }
        }
        finally
        {
            // Runs even when the error is rethrown, so the form never stays stuck in Running or
            // Canceling.
            _state = StateMachineState.Finished;
            PerformUpdateUI(null);
        }
    }

    private void searchForComboBox_EditValueChanged(object? sender,
        EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void replaceWithComboBox_EditValueChanged(object? sender,
        EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void searchForComboBox_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            buttonSearch.PerformClick();
        }
    }

    private void replaceWithComboBox_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            buttonSearch.PerformClick();
        }
    }

    private void resultGridView_DoubleClick(object? sender, EventArgs e)
    {
        // Refreshes Enabled first, because the double-click may have just changed the selection.
        PerformUpdateUI(null);

        if (buttonGoto.Enabled)
        {
            buttonGoto.PerformClick();
        }
    }

    private void resultGridView_RowCellStyle(object? sender,
        RowCellStyleEventArgs e)
    {
        // Inactive page or element is shown in red, and that takes priority over hidden, which is
        // shown in the disabled colour.
        var lpResultItem = (ReplaceResultItem)resultGridView.GetRow(e.RowHandle);

        if (!lpResultItem.PageIsActive || !lpResultItem.ArticleIsActive)
        {
            e.Appearance.ForeColor = System.Drawing.Color.Red;
        }
        else if (!lpResultItem.PageIsVisible)
        {
            e.Appearance.ForeColor = ProducerSkinManager.Instance.CurrentSkin
                .DialogElementAppearanceInfos.DisabledTextColor;
        }
    }

    private void resultGridView_FocusedRowChanged(object? sender,
        FocusedRowChangedEventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void resultGridView_SelectionChanged(object? sender,
        DevExpress.Data.SelectionChangedEventArgs e)
    {
        PerformUpdateUI(null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion
}
