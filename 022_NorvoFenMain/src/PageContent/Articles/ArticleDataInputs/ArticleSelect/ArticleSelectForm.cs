/*
 * Lets the user pick one article: a page tree on top, and below it a grid of the chosen page's
 * articles. Picking a tree node runs fillPageItemsList, which loads Wrapper rows for that page and
 * selects the first one. Every selection or focus change calls PerformUpdateUI, and DoUpdateUI
 * enables OK only for a page node plus exactly one selected row. The caller sets ArticleObjectID
 * before showing the dialog to preselect an article in the Load handler, and reads it afterwards:
 * OK stores the selected row's object ID, and "no article" makes the getter return null.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using MoreLinq;
using System;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Exceptions;
using Zeta.VoyagerLibrary.Core.Mapping;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect
{
    public partial class ArticleSelectForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        #region Member variables

        /// <summary>
        /// Set only by the no-article button; it overrides _articleObjectID in the ArticleObjectID
        /// getter.
        /// </summary>
        bool _closedWithNoUrl;
        /// <summary>
        /// Holds the caller's preset ID until OK replaces it. On Cancel it keeps the preset value,
        /// so callers should check DialogResult.
        /// </summary>
        string _articleObjectID;

        #endregion

        #region Constructors

        public ArticleSelectForm()
        {
            InitializeComponent();

            // Grid view setup is skipped in the designer, where the application host is not
            // running.
            if (DesignModeHelper.IsDesignMode == false)
                articlesListView.Init();
        }

        #endregion


        #region Properties

        public string ArticleObjectID
        {
            get => _closedWithNoUrl ? null : _articleObjectID;
            set => _articleObjectID = value;
        }

        #endregion


        #region Methods

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Requiring exactly one selected row guards the GetSelectedRows()[0] lookup in
                // buttonOK_Click.
                buttonOK.Enabled = pageTreeControl.TreeView?.SelectedNode != null && pageTreeControl.TreeView.SelectionInfo
                        ?.SelectionMode == TreeSelectionMode.Page && articlesListView.SelectedRowsCount == 1;
            }
        }

        /// <summary>
        /// Grid row object. Its NameIntelligent property is the field bound to the "Artikel"
        /// column, and _index is the article's zero-based position on its page.
        /// </summary>
        sealed class Wrapper
        {
            private readonly int _index;

            public Wrapper(
                WebArticle article,
                int index)
            {
                _index = index;
                Article = article;
            }

            public WebArticle Article { get; }

            public override string ToString()
            {
                return GetArticleTitleOrSimilar(Article, _index);
            }

            public string NameIntelligent => ToString();
        }

        /// <summary>
        /// Picks a display title from several fallbacks: the trimmed name, then the excerpt cut to
        /// 80 characters with an ellipsis, then the numbered resource text. Example: the third
        /// article (index 2) with an empty name and excerpt gets the resource formatted with 3. An
        /// inactive article gets a "[X] " prefix.
        /// </summary>
        public static string GetArticleTitleOrSimilar(
            WebArticle article,
            int index)
        {
            var name = article.Name?.Trim();

            if (string.IsNullOrEmpty(name))
                name = article.Excerpt.SubstringIntelligent(80, "…")
                       ?.Trim();

            if (string.IsNullOrEmpty(name))
                name = string.Format(Properties.Resources.Article,
                    index + 1);

            if (article.IsActive == false)
                name = "[X] " + name.Trim();

            return name;
        }

        private void selectArticleByID(
            int articleID)
        {
            // Walks the visible row handles until the view returns int.MinValue as its end marker.
            // It only finds rows already loaded in the grid, so it does nothing unless the grid
            // holds the article's page.
            for (int i = articlesListView.GetVisibleRowHandle(0); i != int.MinValue; i = articlesListView.GetNextVisibleRow(i))
            {
                var wrapper = (Wrapper)articlesListView.GetRow(i);

                if (wrapper.Article.ID == articleID)
                {
                    // Clearing first leaves the matched row as the only selection, which keeps the
                    // one-row rule for OK.
                    articlesListView.ClearSelection();
                    articlesListView.SelectRow(i);
                    articlesListView.FocusedRowHandle = i;
                    break;
                }
            }
        }

        private void fillPageItemsList()
        {
            if (pageTreeControl.TreeView.IsPageSelected)
            {
                var webPage = AppHost.MainHost.Instance.Project.PageManager.GetPageByID(pageTreeControl.TreeView.SelectedPageID);

                if (EmptyHelper.IsNullOrEmpty(webPage))
                    articlesGrid.DataSource = null;
                else
                {
                    var arkticleList = AppHost.MainHost.Instance.Project.ArticleManager.GetArticles(webPage, false);

                    // MoreLinq's Index(0) pairs each article with its position, starting at 0; the
                    // Wrapper uses that position for the numbered fallback title.
                    articlesGrid.DataSource = arkticleList
                        .Index(0)
                        .Select(item => new Wrapper(item.Value, item.Key))
                        .ToArray();
                }
            }
            else
                articlesGrid.DataSource = null;

            articlesListView.RefreshData();

            // Selecting the first row lets OK become enabled as soon as a page with articles is
            // picked.
            if (articlesListView.DataRowCount > 0)
                articlesListView.SelectRow(0);
        }

        #endregion

        private void PageItemSelectForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                CenterToParent();

                // The tree must be filled before SelectPage can find the article's page.
                pageTreeControl.TreeView.Fill(null);

                if (!string.IsNullOrEmpty(_articleObjectID))
                {
                    var article = AppHost.MainHost.Instance.Project.ArticleManager.GetArticleByObjectID(_articleObjectID);

                    if (!EmptyHelper.IsNullOrEmpty(article))
                    {
                        var webPage = article.Page;

                        if (!EmptyHelper.IsNullOrEmpty(webPage))
                        {
                            pageTreeControl.TreeView.SelectPage(new PageSelectInformation
                            {
                                PageID = webPage?.ID ?? 0,
                                Source = PageSelectSource.Dialog
                            });

                            // Row selection runs after the page is selected, because it searches
                            // the grid rows.
                            selectArticleByID(article.ID);
                        }
                    }
                }

                PerformUpdateUI();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Index 0 is safe only because DoUpdateUI keeps OK disabled unless exactly one row is
            // selected. The designer's DialogResult.OK then closes the form.
            var row = (Wrapper)articlesListView.GetRow(articlesListView.GetSelectedRows()[0]);

            _articleObjectID = row.Article.ObjectID;
        }

        private void pageTreeControl_AfterSelect(object sender, EventArgs eventArgs)
        {
            fillPageItemsList();

            PerformUpdateUI();
        }

        private void buttonNoLink_Click(object sender, EventArgs e)
        {
            _closedWithNoUrl = true;
            _articleObjectID = null;
            // OK, not Cancel, is returned so the caller treats this as a confirmed choice of no
            // article, with ArticleObjectID reading null.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void articlesListView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void articlesListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }
    }
}
