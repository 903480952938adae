using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Tools.SearchAndReplace;

partial class ReplaceForm
{
    #region Static fields


    /// <summary>
    /// These are static, so caches and results outlive the form and are shared by every instance.
    /// Cached names are never invalidated.
    /// </summary>
    private static readonly ConcurrentDictionary<int, string> _projectFolderIDToNameMap = new();
    private static readonly ConcurrentDictionary<int, string> _pageIDToPathMap = new();
    /// <summary>
    /// Static, so the previous run's hits reappear when the form is reopened, until the next search
    /// clears them.
    /// </summary>
    private static readonly BindingList<ReplaceResultItem> _lastSearchResultItems = [];

    #endregion

    #region Private consts
    #endregion

    #region Private enums



    private enum StateMachineState
    {
        Initial,
        Running,
        Canceling,
        Cancelled,
        Finished
    }

    private enum SearchInType
    {
        Globally,
        CurrentProjectFolder,
        CurrentPageAndChilds,
        CurrentPage
    }

    private enum SearchWhatType
    {
        ArticlesAndPages,
        Pages,
        Articles
    }

    private enum SearchWithType
    {
        Substring,
        RegEx
    }

    #endregion



    #region Private classes

    private sealed class ReplaceResultItem
    {
        private string? _displayTextProjectFolder;
        private string? _displayTextPath;

        public string? DisplayTextProjectFolder
        {
            get
            {
                // The folder name is looked up on each read, and the first name seen for a folder
                // ID is reused.
                var webPage = MainHost.Instance.Project.PageManager.GetPageByID(PageID);

                var webProjectFolder = webPage?.ProjectFolder;
                if (webProjectFolder is not null)
                {
                    _displayTextProjectFolder = _projectFolderIDToNameMap.GetDictionaryString(webProjectFolder.ID);
                }

                if (string.IsNullOrEmpty(_displayTextProjectFolder))
                {
                    webProjectFolder ??= MainHost.Instance.Project.PageManager.GetPageByID(PageID)?.ProjectFolder;
                    if (webProjectFolder is not null)
                    {
                        _displayTextProjectFolder = webProjectFolder.Name;
                        _projectFolderIDToNameMap[webProjectFolder.ID] = webProjectFolder.Name;
                    }
                }

                return _displayTextProjectFolder;
            }
        }

        public string? DisplayTextPage { get; set; }
        public string? DisplayTextArticle { get; set; }

        public string? DisplayTextPath
        {
            get
            {
                // The path is cached by page ID. Page names joined with "/" follow the order
                // returned by GetPathToRootPagesIgnoreProjectFolders.
                _displayTextPath = _pageIDToPathMap.GetDictionaryString(PageID);
                if (string.IsNullOrEmpty(_displayTextPath))
                {
                    var pages = MainHost.Instance.Project.PageManager.GetPathToRootPagesIgnoreProjectFolders(PageID);

                    var lnResult = string.Empty;
                    foreach (var lpPageItem in pages)
                    {
                        if (!string.IsNullOrEmpty(lnResult))
                        {
                            lnResult += @"/";
                        }

                        lnResult += lpPageItem.Name;
                    }

                    _displayTextPath = lnResult;

                    _pageIDToPathMap[PageID] = lnResult;
                }

                return _displayTextPath;
            }
        }

        public int NumberOfReplacedOccurrences { get; set; }
        public bool PageIsActive { get; init; }
        public bool ArticleIsActive { get; init; }
        public bool PageIsVisible { get; init; }
        public int PageID { get; set; }
        public int ArticleID { get; set; }

        /// <summary>
        /// Reading the path property fills the cache as a side effect, and the value itself is
        /// discarded.
        /// </summary>
        public void Calculate()
        {
            var dummy = DisplayTextPath;

            dummy = DisplayTextPath;
        } 
    }

    private sealed class SearchAndReplaceInfo
    {
        public string? SearchFor { get; set; }
        /// <summary>
        /// The getter is private, so only GetReplacementString exposes the value, mapping null to
        /// empty.
        /// </summary>
        public string? ReplaceWith { private get; init; }
        public SearchInType SearchIn { get; set; }
        public SearchWhatType SearchWhat { get; set; }
        public SearchWithType SearchWith { get; set; }
        public bool SearchCaseSensitive { get; set; }
        public bool SearchWholeWords { get; set; }
        public bool SearchMoreFields { get; set; }

        /// <summary>
        /// In RegEx mode the pattern is the search text as entered; otherwise it is the escaped
        /// search text, so regex metacharacters match literally. IgnoreCase is applied whenever
        /// case-sensitive is not set.
        /// </summary>
        public Regex GetReplaceRegex(string originalSearchFor)
        {
            var pattern = string.Empty;
            var options = RegexOptions.None;
            var searchForPattern = SearchWith == SearchWithType.RegEx
                ? originalSearchFor
                : originalSearchFor.EscapeRXPattern();

            if (SearchCaseSensitive || SearchWholeWords)
            {
                if (SearchWholeWords)
                {
                    pattern = @"\b(?:" + searchForPattern + @")\b";
                }
                else
                {
                    pattern = searchForPattern ?? string.Empty;
                }

                if (SearchCaseSensitive)
                {
                    options = RegexOptions.Singleline;
                }
                else
                {
                    options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
                }
            }
            else
            {
                pattern = searchForPattern ?? string.Empty;
                options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            }

            var result = new Regex(pattern, options);
            return result;
        }

        public string GetReplacementString()
        {
            var result = ReplaceWith ?? string.Empty;
            return result;
        }
    }


    #endregion
}
