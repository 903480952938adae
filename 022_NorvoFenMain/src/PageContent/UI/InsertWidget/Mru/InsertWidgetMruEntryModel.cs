namespace NorvoFen.Main.PageContent.UI.InsertWidget.Mru
{
    /// <summary>
    /// Public, read-only view of one most-recently-used insert entry, built by GetMruEntries from
    /// the stored list; OrderPosition is derived, not stored.
    /// </summary>
    public sealed class InsertWidgetMruEntryModel
    {
        /// <summary>
        /// Der eindeutige Schlüssel (z. B. "TableView").
        /// </summary>
        public required string SymbolicName { get; init; }

        /// <summary>
        /// Gibt an, an welcher Position der Eintrag in der MRU-Liste steht.
        /// Die Positionen sind 0-basiert; 0 ist ganz oben. Je kleiner der Wert, desto höher
        /// steht der Eintrag in der Liste.
        /// </summary>
        public required int OrderPosition { get; init; }

        /// <summary>
        /// Optionaler Zeitstempel der letzten Auswahl.
        /// </summary>
        public required DateTime? LastUsed { get; init; }
    }
}
