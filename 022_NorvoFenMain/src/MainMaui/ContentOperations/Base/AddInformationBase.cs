/*
 * Abstract base holding the shared inputs of an add operation: target page, area name, context ID,
 * direction, context, symlink flag and raw parameters.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.ContentOperations.Base
{
    internal abstract class AddInformationBase
    {
        public WebPage? Page { get; set; }
        public string AreaName { get; set; }
        public int ContextID { get; set; }
        public ArticleAddDirection Direction { get; set; }
        public ArticleAddContext Context { get; set; }
        public bool AsSymlink { get; set; }
        /// <summary>
        /// Null when Page is null; otherwise the page's own project, so it never needs setting
        /// separately.
        /// </summary>
        public WebProject? WebProject => this.Page?.WebProject;
        public StringStringDictionary? RawParameters { get; set; }
    }
}
