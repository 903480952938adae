/*
 * Holds the insert-widget dialog's inputs: the target page and area, a marked-item flag, the
 * allowed style names, category and search strings, and a display form of the area name.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.UI.InsertWidget
{
    public sealed class InsertWidgetComponentModel
    {
        public WebPage Page { get; set; } = default!;
        public string AreaName { get; set; } = default!;
        public bool IgnoreMarked { get; set; }

		[AllowNull, MaybeNull]
        private string _beautifiedAreaName = null;
        public string BeautifiedAreaName
        {
            get
            {
                // This is computed on the first read and then cached. A null from BeautifyAreaName
                // is stored as an empty string, so it is cached as well. Later changes to AreaName
                // do not update the cached value.
                var r = (_beautifiedAreaName ??= WebArticle.BeautifyAreaName(this.AreaName) ?? string.Empty);

                return r;
            }
        }

        public string[] ValidArticleStyleNames { get; set; } = default!;
        public string AllCategoryName { get; set; } = default!;
        public string SearchFilter { get; set; } = default!;
       
	}
}
