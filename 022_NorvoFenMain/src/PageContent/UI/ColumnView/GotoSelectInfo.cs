namespace NorvoFen.Main.PageContent.UI.ColumnView
{
    /// <summary>
    /// Gotoselect
    /// </summary>
    public sealed class GotoSelectInfo
    {
        /// <summary>
        /// Seiten ID.
        /// </summary>
        public int PageID { get; set; } = 0;

        /// <summary>
        /// Used together with PageID, ID and Type when jumping to an element.
        /// </summary>
        public bool EditArticle { get; set; } = false;

        /// <summary>
        /// Id des Elements.
        /// </summary>
        public int ID { get; set; } = 0;

        /// <summary>
        /// Type des Elements.
        /// </summary>
        public AreaNodeType Type { get; set; }

        /// <summary>
        /// Requests rebuilding the tree as part of the jump.
        /// </summary>
        public bool RefillTree { get; set; }

        /// <summary>
        /// 24.04.2024
        /// 
        /// Im Gotoselect wird in Bereile navigiert, die bis dato nicht geladen sind.
        /// Daher müssen wir mit <see cref="SwitchToPageTree"/> die Seitenliste laden. Außerdem
        /// wird der gesamte Tree neu aufgebaut, da in der Selection nur die
        /// existierend Nodes ausgewählt werden können.
        /// </summary>
        public bool SwitchToPageTree { get; set; } = true;
    }
}
