namespace NorvoFen.Main.Tools.AI
{
    /// <summary>
    /// Ergebnis einer KI-Generierung eines Alt-Textes für Bilder.
    /// Enthält neben dem Text auch Modell-/Verarbeitungsinformationen
    /// sowie alle nach der Generierung relevanten Status- und Fehlerdaten.
    /// </summary>
    internal sealed class AiImageAltTextResult : AiTokenStatusResult
    {
        /// <summary>
        /// Der generierte Alt-Text.
        /// </summary>
        public string ResultText { get; init; } = string.Empty;

        /// <summary>
        /// Verwendete Anzahl an Tokens für die Generierung.
        /// </summary>
        public long UsedTokens { get; init; }

        /// <summary>
        /// Die Sprache des generierten Alt-Textes.
        /// </summary>
        public string Language { get; init; } = string.Empty;

        /// <summary>
        /// Gibt an, ob die Bildverarbeitung auf Servern eines externen Anbieters stattfindet.
        /// </summary>
        public bool IsExternalProcessing { get; init; }

        /// <summary>
        /// Name des KI-Providers.
        /// </summary>
        public string ProviderName { get; init; } = string.Empty;

        /// <summary>
        /// Zusätzliche Hinweise oder technische Warnungen zur Verarbeitung.
        /// </summary>
        public IReadOnlyList<string> Warnings { get; init; } = Array.Empty<string>();

        /// <summary>
        /// Erzeugt ein Ergebnisobjekt für fehlgeschlagene Alt-Text-Generierungen.
        /// </summary>
        public static AiImageAltTextResult CreateFailure(string message)
        {
            // UsedTokens, ResultText, Language and Warnings keep their defaults here, so callers
            // see zero tokens and an empty text on failure. CanStartRequest is forced to false and
            // DurationMs to 0 whatever the cause of the failure.
            return new AiImageAltTextResult
            {
                Succeeded = false,
                Message = message,
                CanStartRequest = false,
                DurationMs = 0,
            };
        }
    }
}
