namespace NorvoFen.Main.MainMaui.Components.Preview
{
    /// <summary>
    /// Event data for the column view action, carrying the page to show there, if any.
    /// </summary>
    public sealed class PreviewTopMultiBarShowColumnViewEventArgs : EventArgs
    {
        #region public PreviewTopMultiBarShowColumnViewEventArgs(int? selectedPageId)

        /// <summary>
        /// Initialisierender Konstruktor.
        /// </summary>
        /// <param name="selectedPageId">Derzeit ausgewählte ID der Seite (wenn vorhanden), die am besten angezeigt werden soll.</param>
        public PreviewTopMultiBarShowColumnViewEventArgs(int? selectedPageId)
        {
            // Null means no page is selected; receivers must handle that case themselves.
            SelectedPageId = selectedPageId;
        }
        #endregion

        #region public int? SelectedPageId {get;}

        /// <summary>
        /// Derzeit ausgewählte ID der Seite (wenn vorhanden), die am besten angezeigt werden soll.
        /// </summary>
        public int? SelectedPageId { get; }
        #endregion
    }
}
