/*
 * Shows the active articles of one template area of a web page in a checkbox grid so the user can
 * choose which articles to export as a group. Initialize must run before InitiallyFillLists,
 * because fillAreasList reads the stored page. Filling the area combo box selects its first entry,
 * and the SelectedIndexChanged handler then calls fillArticlesList. That method sorts the articles
 * by container, row and column order and gives each wrapper running indexes, which the grid groups
 * by. CanNext asks for at least one selected row, and FillInfos copies the selected article IDs
 * and the page ID into the export information.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Grouping
{
    public partial class ExportArticleGroupWelcomeWizardContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize; fillAreasList, fillArticlesList and FillInfos all dereference
        /// it.
        /// </summary>
        private WebPage _page;

        public ExportArticleGroupWelcomeWizardContentControl()
        {
            InitializeComponent();
        }

        public void Initialize(WebPage page)
        {
            _page = page;
        }

        public bool CanNext()
        {
            var result = articlesGridView.SelectedRowsCount > 0;
            return result;
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            // The base fill runs first, then the areas are loaded, and loading them in turn loads
            // the articles of the first area.
            fillAreasList();
        }

        private void fillAreasList()
        {
            var ti = PageTemplateFileManager.GetPageTemplateInfo(_page);
            // In manufacturer installations, group rows also get a checkbox, so a whole container,
            // row or column can be selected at once.
            if (LicenseManager.Instance.IsManufacturerInstallation)
                articlesGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            // Cleared first so that repeated calls don't add the same areas twice.
            areaComboBox.Properties.Items.Clear();
            var areaInfos = ti.AreaInfos;
            areaInfos.ForEach(ai => areaComboBox.Properties.Items.Add(new AreaInfoWrapper(ai)));
            // Setting index 0 raises SelectedIndexChanged and fills the article grid; when the
            // template has no areas, no index is set and the grid is not filled here.
            if (areaComboBox.Properties.Items.Count > 0)
                areaComboBox.SelectedIndex = 0;
        }

        private sealed class AreaInfoWrapper
        {
            public AreaInfoWrapper(PageTemplateAreaInfo areaInfo)
            {
                AreaInfo = areaInfo;
            }

            public PageTemplateAreaInfo AreaInfo { get; }

            /// <summary>
            /// The combo box shows an item by its ToString, so the user sees the readable area
            /// name.
            /// </summary>
            public override string ToString() => AreaInfo.UserReadableName;
        }

        public void FillInfos(ArticleGroupExportInformation infos)
        {
            // GetSelectedRows returns grid row handles, and GetRow maps each handle back to its
            // ArticleWrapper to reach the article ID.
            infos.ArticleIDs = articlesGridView.GetSelectedRows().Select(i => ((ArticleWrapper) articlesGridView.GetRow(i)).Article.ID).ToArray();
            infos.PageID = _page.ID;
        }

        private void articlesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void areaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillArticlesList();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Read from the host on every access, not cached.
        /// </summary>
        private static WebProject webProject => MainHost.Instance.Project;

        [DebuggerDisplay("ID = {Article.ID}, cont = 'ID: {Article.Container.ID}, order: {Article.Container.OrderPosition}', para = 'ID: {Article.Paragraph.ID}, order: {Article.Paragraph.OrderPosition}', col = 'ID: {Article.ParagraphColumn.ID}, order: {Article.ParagraphColumn.OrderPosition}', order = {Article.OrderPosition}, name = {Article.Name}, page ID = {Article.PageID}")]
        private sealed class ArticleWrapper
        {
            public ArticleWrapper(WebArticle article)
            {
                Article = article;
            }

            public WebArticle Article { get; }
            /// <summary>
            /// The three running indexes are zero-based and set in fillArticlesList; the text
            /// properties below add one and pad to two digits, so index 0 shows as "Container 01".
            /// </summary>
            public int ContainerRunningIndex { get; set; }
            public int ParagraphRunningIndex { get; set; }
            public int ColumnRunningIndex { get; set; }

            public bool Checked { get; set; }

            /// <summary>
            /// Container, Paragraph and Column are the FieldNames of the grid's grouping columns,
            /// so these strings are the group captions.
            /// </summary>
            public string Container => $"Container {ContainerRunningIndex + 1:D2}";
            public string Paragraph => $"Reihe {ParagraphRunningIndex + 1:D2}";
            public string Column => $"Spalte {ColumnRunningIndex + 1:D2}";

            /// <summary>
            /// A null or empty name shows as a dash, while a name of only spaces is trimmed to an
            /// empty string.
            /// </summary>
            public string ArticleName => string.IsNullOrEmpty(Article.Name) == false ? Article.Name.Trim() : "—";

            public string ArticleType => Article?.ArticleStyle?.UINameIntelligent;
        }

        private void fillArticlesList()
        {
            // With no area selected, the grid is emptied rather than left showing old articles.
            if (areaComboBox.SelectedItem == null)
            {
                articlesGridControl.DataSource = null;
                return;
            }

            var aiw = (AreaInfoWrapper)areaComboBox.SelectedItem;
            // An article belongs to the area when either its AreaNameIntelligent or its AreaName
            // matches the area name, ignoring case; inactive articles are dropped.
            var list = webProject.ArticleManager.GetArticles(_page, false).Where(a => (a.AreaNameIntelligent.EqualsNoCase(aiw.AreaInfo.Name) || a.AreaName.EqualsNoCase(aiw.AreaInfo.Name)) && a.IsActive).Select(a => new ArticleWrapper(a)).ToList();
            // Compares by container, then row, then column OrderPosition, going one level deeper
            // only when the IDs match; articles in the same column fall back to
            // WebArticle.CompareTo. At each level a null part sorts after a non-null one, so a
            // container with OrderPosition 1 comes before one with 2, and one with no container
            // comes last.
            list.Sort((a1, a2) =>
            {
                var a = a1.Article;
                var b = a2.Article;
                if (a == null) return (b == null ? 0 : 1);
                if (b == null) return -1;
                if(a.ContainerID == b.ContainerID)
                {
                    if (a.ParagraphID == b.ParagraphID)
                    {
                        if (a.ParagraphColumnID == b.ParagraphColumnID)
                            return a.CompareTo(b);
                        var ca = a.ParagraphColumn;
                        var cb = b.ParagraphColumn;
                        if (ca == null) return (cb == null ? 0 : 1);
                        if (cb == null) return -1;
                        return ca.OrderPosition.CompareTo(cb.OrderPosition);
                    }
                    var pa = a.Paragraph;
                    var pb = b.Paragraph;
                    if (pa == null) return (pb == null ? 0 : 1);
                    if (pb == null) return -1;
                    return pa.OrderPosition.CompareTo(pb.OrderPosition);
                }
                var conta = a.Container;
                var contb = b.Container;
                if (conta == null) return (contb == null ? 0 : 1);
                if (contb == null) return -1;
                return conta.OrderPosition.CompareTo(contb.OrderPosition);
            });
            // Container indexes count across the whole area. Row indexes restart with each new
            // container. colIndex restarts with each new row and goes up by one for each further
            // column in the same row. For example, a row with three columns gives "Spalte 01", "Spalte
            // 02" and "Spalte 03".
            var containerIDs = new List<int>();
            var paragraphIDs = new List<int>();
            var columnIDs = new List<int>();
            var colIndex = 0;
            foreach (var item in list)
            {
                if(containerIDs.Contains(item.Article.ContainerID))
                    item.ContainerRunningIndex = containerIDs.IndexOf(item.Article.ContainerID);
                else
                {
                    containerIDs.Add(item.Article.ContainerID);
                    item.ContainerRunningIndex = containerIDs.Count - 1;
                    colIndex = 0;
                    // A new container empties the row list, so the row check below always takes
                    // the new-row branch and also clears the column list.
                    paragraphIDs.Clear();
                }
                if(paragraphIDs.Contains(item.Article.ParagraphID))
                {
                    item.ParagraphRunningIndex = paragraphIDs.IndexOf(item.Article.ParagraphID);
                    // Columns are numbered by first appearance within the current row; with column
                    // IDs 7, 9 and 7 in order, the indexes are 0, 1 and 0.
                    if (!columnIDs.Contains(item.Article.ParagraphColumnID))
                        columnIDs.Add(item.Article.ParagraphColumnID);
                    colIndex = columnIDs.IndexOf(item.Article.ParagraphColumnID);
                }
                else
                {
                    paragraphIDs.Add(item.Article.ParagraphID);
                    item.ParagraphRunningIndex = paragraphIDs.Count - 1;
                    // A new row restarts the column list with only its own column, which gets
                    // index 0.
                    columnIDs.Clear();
                    columnIDs.Add(item.Article.ParagraphColumnID);
                    colIndex = 0;
                }
                item.ColumnRunningIndex = colIndex;
            }
            articlesGridControl.DataSource = list;
        }

    }
    }
