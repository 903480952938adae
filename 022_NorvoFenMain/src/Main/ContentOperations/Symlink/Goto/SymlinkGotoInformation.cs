/*
 * Holds what GotoContextInfoHelper.ExpandContextInfo resolves: the symlink's own ID and node type,
 * the target ID (0 when the symlink wasn't found), and the target items, any of which may be null.
 * RawParameters is not set by that helper.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Main.ContentOperations.Symlink.Goto
{
    internal sealed class SymlinkGotoInformation
    {
        public WebContainer TargetContainer { get; set; }
        public WebParagraph TargetParagraph { get; set; }
        public WebParagraphColumn TargetColumn { get; set; }
        public WebArticle TargetArticle { get; set; }
        
        public Main.RightAreaSection.Combined.AreaNodeType SymlinkContext { get; set; }
        public int SymlinkContextID { get; set; }
        public int TargetContextID { get; set; }
        public StringStringDictionary RawParameters { get; set; }
    }
}
