/*
 * Describes an element to find and select by ID and type on a page, plus flags for how to get
 * there.
 */
namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public sealed class GotoSelectInfo
    {
        public int PageID { get; set; }

        /// <summary>
        /// Defaults to true, so callers must opt out explicitly.
        /// </summary>
        public bool SwitchToPageTree { get; set; } = true;

        public bool EditArticle { get; set; }
        public int ID { get; set; }
        public AreaNodeType Type { get; set; }
        public bool RefillTree { get; set; }
    }
}
