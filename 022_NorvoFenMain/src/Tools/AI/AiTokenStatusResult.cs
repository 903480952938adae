namespace NorvoFen.Main.Tools.AI;

/// <summary>
/// Internes Ergebnisobjekt für den serververwalteten KI-Tokenstatus.
/// </summary>
internal class AiTokenStatusResult
{
    /// <summary>
    /// Gibt an, ob der Backendaufruf fachlich erfolgreich war.
    /// </summary>
    public bool Succeeded { get; init; }

    /// <summary>
    /// Gibt die dem Nutzer darstellbare Rückmeldung zurück.
    /// </summary>
    public string Message { get; init; } = string.Empty;

    /// <summary>
    /// Gibt den aktuell verfügbaren KI-Tokenstand zurück.
    /// </summary>
    public long BalanceTokens { get; init; }

    /// <summary>
    /// Gibt die bereits verbrauchten KI-Tokens der Lizenz zurück.
    /// </summary>
    public long ConsumedTokens { get; init; }

    /// <summary>
    /// Gibt an, ob für die Lizenz ein neuer KI-Request gestartet werden darf.
    /// </summary>
    public bool CanStartRequest { get; init; }

    /// <summary>
    /// Gibt an, ob der Tokenkauf freigeschaltet ist.
    /// </summary>
    public bool CanPurchaseTokens { get; init; }

    /// <summary>
    /// Gibt die erkannte Lizenzartikelnummer zurück.
    /// </summary>
    public string LicenseArticleNumber { get; init; } = string.Empty;

    /// <summary>
    /// Gibt den erkannten Lizenzartikelnamen zurück.
    /// </summary>
    public string LicenseArticleName { get; init; } = string.Empty;

    /// <summary>
    /// Gibt die serverseitig erkannte KI-Berechtigungsart zurück.
    /// </summary>
    public string EntitlementKind { get; init; } = string.Empty;

    /// <summary>
    /// Gibt den letzten Buchungszeitpunkt in UTC zurück.
    /// </summary>
    public DateTime? LastBookingDateUtc { get; init; }

    /// <summary>
    /// Gibt die serverseitige Statusabfragedauer in Millisekunden zurück.
    /// </summary>
    public int DurationMs { get; init; }

    /// <summary>
    /// Erzeugt ein fehlgeschlagenes Ergebnis mit der angegebenen Nachricht.
    /// </summary>
    public static AiTokenStatusResult CreateFailure(string message)
    {
        // A failure leaves token counts at 0 and the article fields empty, so the UI cannot tell a
        // failure from an empty balance by counts alone. Callers must check Succeeded.
        return new()
        {
            Succeeded = false,
            Message = message,
            CanStartRequest = false,
            DurationMs = 0
        };
    }
}

/// <summary>
/// Internes Ergebnisobjekt für einen serverseitig ausgeführten KI-Featureaufruf.
/// </summary>
internal sealed class AiPromptRunResult : AiTokenStatusResult
{
    /// <summary>
    /// Gibt die serverseitig abgerechneten KI-Tokens zurück.
    /// </summary>
    public long UsedTokens { get; init; }

    /// <summary>
    /// Gibt das vom Server zurückgegebene Resultat zurück.
    /// </summary>
    public string ResultText { get; init; } = string.Empty;

    /// <summary>
    /// Gibt den technisch verwendeten Provider zurück.
    /// </summary>
    public string ProviderName { get; init; } = string.Empty;

    /// <summary>
    /// Gibt an, ob für den KI-Lauf ausnahmsweise eine externe Verarbeitung zulässig wurde.
    /// </summary>
    public bool IsExternalProcessing { get; init; }

    /// <summary>
    /// Erzeugt ein fehlgeschlagenes KI-Laufergebnis mit der angegebenen Nachricht.
    /// </summary>
    public static new AiPromptRunResult CreateFailure(string message)
    {
        // This hides the base factory with new, so the static type decides which factory runs.
        // Calling it through AiTokenStatusResult creates a plain status result.
        return new()
        {
            Succeeded = false,
            Message = message,
            CanStartRequest = false,
            DurationMs = 0
        };
    }
}

/// <summary>
/// Internes Ergebnisobjekt für einen serverseitig vorbereiteten KI-Featurevorlauf.
/// </summary>
internal sealed class AiFeaturePreflightResult : AiTokenStatusResult
{
    /// <summary>
    /// Gibt den angeforderten Feature-Schlüssel zurück.
    /// </summary>
    public string FeatureKey { get; init; } = string.Empty;

    /// <summary>
    /// Gibt den erkannten Request-Typ zurück.
    /// </summary>
    public string RequestType { get; init; } = string.Empty;

    /// <summary>
    /// Gibt das serverseitig erkannte Szenario zurück.
    /// </summary>
    public string ScenarioId { get; init; } = string.Empty;

    /// <summary>
    /// Gibt die geforderte Mindestbilanz zurück.
    /// </summary>
    public long MinimumStartTokens { get; init; }

    /// <summary>
    /// Gibt den geschätzten oder gemessenen Bedarf zurück.
    /// </summary>
    public long EstimatedTokens { get; init; }

    /// <summary>
    /// Gibt die Herkunft der Verbrauchsschätzung zurück.
    /// </summary>
    public string EstimateSource { get; init; } = string.Empty;

    /// <summary>
    /// Gibt die Anzahl der statistisch ausgewerteten Vorläuferaufrufe zurück.
    /// </summary>
    public int SampleCount { get; init; }

    /// <summary>
    /// Gibt das für die Statistik genutzte Zeitfenster in Tagen zurück.
    /// </summary>
    public int StatisticsWindowDays { get; init; }

    /// <summary>
    /// Gibt den für die Schätzung genutzten Perzentilwert zurück.
    /// </summary>
    public int EstimatePercentile { get; init; }

    /// <summary>
    /// Gibt die serverseitige Vorlaufrichtlinie zurück.
    /// </summary>
    public string PreflightPolicy { get; init; } = string.Empty;

    /// <summary>
    /// Gibt an, ob das Feature laut Vorlauf gestartet werden darf.
    /// </summary>
    public bool CanStartFeature { get; init; }

    /// <summary>
    /// Gibt an, ob lediglich eine Vorabwarnung statt eines Blockings angebracht ist.
    /// </summary>
    public bool ShouldWarn { get; init; }

    /// <summary>
    /// Gibt die serverseitige Warnungsnachricht zurück.
    /// </summary>
    public string WarningMessage { get; init; } = string.Empty;

    /// <summary>
    /// Erzeugt ein fehlgeschlagenes Vorlaufergebnis mit der angegebenen Nachricht.
    /// </summary>
    public static new AiFeaturePreflightResult CreateFailure(string message)
    {
        // CanStartFeature is cleared as well as CanStartRequest, because the controller treats
        // either flag as the start decision.
        return new()
        {
            Succeeded = false,
            Message = message,
            CanStartRequest = false,
            CanStartFeature = false,
            DurationMs = 0
        };
    }
}
