namespace NorvoFen.Main.MainMaui.Components.Preview
{
    /// <summary>
    /// Event data for the generate page action, carrying the page to generate and show, if any.
    /// </summary>
    public sealed class PreviewTopMultiBarGeneratePageEventArgs : EventArgs
    {
        #region public PreviewTopMultiBarGeneratePageEventArgs(int? selectedPageId)

        /// <summary>
        /// Initialisierender Konstruktor.
        /// </summary>
        /// <param name="selectedPageId">Derzeit ausgewählte ID der Seite (wenn vorhanden), die am besten berechnet und angezeigt werden soll.</param>
        public PreviewTopMultiBarGeneratePageEventArgs(int? selectedPageId)
        {
            // Null means no page is selected, so receivers must decide what to generate without a
            // page.
            SelectedPageId = selectedPageId;
        }
        #endregion

        #region public int? SelectedPageId {get;}

        /// <summary>
        /// Derzeit ausgewählte ID der Seite (wenn vorhanden), die am besten berechnet und angezeigt werden soll.
        /// </summary>
        public int? SelectedPageId { get; }
        #endregion
    }
}
