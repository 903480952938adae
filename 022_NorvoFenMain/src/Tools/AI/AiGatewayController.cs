/*
 * Routes the application's AI requests (token status, feature preflight, a test prompt and image
 * alt-text generation) to backend web calls and turns each server response into an internal result
 * object. Every public method runs the same gate chain before any network call: a usable licence
 * key, an edition allowed to use AI, and a backend base URL that passes the rollout check. The
 * first gate that fails becomes a failure result rather than an exception. Status and preflight
 * can be answered locally from a UI test state given on the command line. Each web call builds a
 * fresh REST manager with the shared proxy settings, runs under proxy protection when an active
 * form exists, and maps transport failures to an offline response. Runs that report used tokens
 * then notify the shared refresh tracker.
 */
namespace NorvoFen.Main.Tools.AI;

/// <summary>
/// Backendadapter für KI-Funktionen.
/// </summary>
internal sealed class AiGatewayController
{
    /// <summary>
    /// Gibt die aktuell aktive Lizenznummer zurück.
    /// </summary>
    public string TryGetCurrentLicenseKey(out string message)
    {
        // Forwards to the private lookup. The result is null, and message holds the user text,
        // when neither a command-line override nor a valid licensed key is available; otherwise
        // message is empty.
        return tryGetCurrentLicenseKey(out message);
    }

    /// <summary>
    /// Ruft den KI-Status für die aktuelle Lizenz ab.
    /// </summary>
    public async Task<AiTokenStatusResult> GetTokenStatusAsync(CancellationToken cancellationToken = default)
    {
        // The UI test state is checked before the licence, edition and rollout gates, so a UI test
        // run gets its fixed result even without a licence or a reachable backend.
        if (tryCreateUiTestTokenStatusResult(out var uiTestTokenStatusResult))
        {
            return uiTestTokenStatusResult;
        }

        // Gate order decides which message is shown: a missing key is reported before the edition
        // check, so an edition without AI and without a key shows the key message.
        var licenseKey = tryGetCurrentLicenseKey(out var keyReadMessage);
        if (licenseKey is null)
        {
            return AiTokenStatusResult.CreateFailure(keyReadMessage);
        }

        if (!AiUiTextHelper.CanUseAiFeatures)
        {
            return AiTokenStatusResult.CreateFailure("KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.");
        }

        // A non-blank value means the configured backend base URL is not the expected one.
        // Whitespace-only text counts as no block, which matches the null-or-sentence values that
        // tryGetRolloutBlockedMessage returns.
        var rolloutBlockedMessage = tryGetRolloutBlockedMessage();
        if (!string.IsNullOrWhiteSpace(rolloutBlockedMessage))
        {
            return AiTokenStatusResult.CreateFailure(rolloutBlockedMessage);
        }

        // Transport failures do not throw here. The call helper returns an offline response
        // instead, and createStatusResult maps it like any other failed response.
        var response = await callTokenStatusAsync(new()
        {
            LicenseKey = licenseKey
        }, cancellationToken);

        // Status queries never mark token usage; only prompt and alt-text runs do.
        return createStatusResult(response);
    }

    /// <summary>
    /// Führt einen testweisen KI-Prompt über die aktuell geöffnete Lizenz aus.
    /// </summary>
    public async Task<AiPromptRunResult> RunTestPromptAsync(string prompt, CancellationToken cancellationToken = default)
    {
        // Unlike status and preflight, this method consults no UI test state, so it always goes
        // through the licence and backend gates.
        var licenseKey = tryGetCurrentLicenseKey(out var keyReadMessage);
        if (licenseKey is null)
        {
            return AiPromptRunResult.CreateFailure(keyReadMessage);
        }

        if (!AiUiTextHelper.CanUseAiFeatures)
        {
            return AiPromptRunResult.CreateFailure("KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.");
        }

        var rolloutBlockedMessage = tryGetRolloutBlockedMessage();
        if (!string.IsNullOrWhiteSpace(rolloutBlockedMessage))
        {
            return AiPromptRunResult.CreateFailure(rolloutBlockedMessage);
        }

        // prompt must not be null, because Trim is called on it directly; surrounding whitespace
        // is removed before sending.
        var response = await callPromptAsync(new()
        {
            LicenseKey = licenseKey,
            Prompt = prompt.Trim()
        }, cancellationToken);

        // Mapping happens before token tracking, so the tracker check uses the server-reported
        // UsedTokens. Failures returned by the gates above leave before this point and never mark
        // usage.
        var result = createPromptResult(response);
        markTokenUsageIfNeeded(result.UsedTokens);
        return result;
    }

    /// <summary>
    /// Generiert einen Alt-Text zu einem vorbereiteten Bild.
    /// </summary>
    /// <param name="preparedImage">
    /// Bereits vorbereitetes Bild inklusive Base64-Transport.
    /// </param>
    /// <param name="existingAltText">
    /// Optionaler vorhandener Alt-Text.
    /// </param>
    /// <param name="descriptionContext">
    /// Beschreibender Kontext für die Generierung.
    /// </param>
    /// <param name="cancellationToken">
    /// Abbruchtoken.
    /// </param>
    public async Task<AiImageAltTextResult> GenerateImageAltTextAsync(
        AiPreparedImageInput preparedImage,
        string language,
        string existingAltText,
        string descriptionContext,
        CancellationToken cancellationToken = default)
    {
        // A null image is the only input rejected with an exception; every later problem comes
        // back as a failure result.
        if (preparedImage == null)
        {
            throw new ArgumentNullException(nameof(preparedImage));
        }

        var licenseKey = tryGetCurrentLicenseKey(out var keyReadMessage);
        if (licenseKey is null)
        {
            return AiImageAltTextResult.CreateFailure(keyReadMessage);
        }

        if (!AiUiTextHelper.CanUseAiFeatures)
        {
            return AiImageAltTextResult.CreateFailure("KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.");
        }

        var rolloutBlockedMessage = tryGetRolloutBlockedMessage();
        if (!string.IsNullOrWhiteSpace(rolloutBlockedMessage))
        {
            return AiImageAltTextResult.CreateFailure(rolloutBlockedMessage);
        }

        // language, existingAltText and descriptionContext must be non-null because each is
        // trimmed. The prepared image fields, including the Base64 data, are forwarded unchanged.
        var response = await callImageAltTextAsync(new()
        {
            LicenseKey = licenseKey,
            Language = language.Trim(),
            OriginalFileName = preparedImage.OriginalFileName,
            OriginalMimeType = preparedImage.OriginalMimeType,
            OriginalWidth = preparedImage.OriginalWidth,
            OriginalHeight = preparedImage.OriginalHeight,
            PreparedMimeType = preparedImage.PreparedMimeType,
            PreparedWidth = preparedImage.PreparedWidth,
            PreparedHeight = preparedImage.PreparedHeight,
            PreparedBytes = preparedImage.PreparedBytes,
            ImageDataBase64 = preparedImage.ImageDataBase64,
            ExistingAltText = existingAltText.Trim(),
            DescriptionContext = descriptionContext.Trim()
        }, cancellationToken);

        // Missing server warnings become an empty array, so callers can enumerate Warnings without
        // a null check.
        var result = createImageAltTextResult(response);
        markTokenUsageIfNeeded(result.UsedTokens);
        return result;
    }

    /// <summary>
    /// Prüft den Vorlauf für ein konkretes KI-Feature.
    /// </summary>
    /// <param name="featureKey">
    /// Interner Feature-Schlüssel.
    /// </param>
    /// <param name="cancellationToken">
    /// Abbruchtoken.
    /// </param>
    public async Task<AiFeaturePreflightResult> GetFeaturePreflightAsync(string featureKey, CancellationToken cancellationToken = default)
    {
        // With a UI test state set, the result is built locally from that state and featureKey,
        // skipping the licence and backend gates. A blank featureKey then becomes the alt-text
        // feature key.
        if (tryCreateUiTestFeaturePreflightResult(featureKey, out var uiTestPreflightResult))
        {
            return uiTestPreflightResult;
        }

        var licenseKey = tryGetCurrentLicenseKey(out var keyReadMessage);
        if (licenseKey is null)
        {
            return AiFeaturePreflightResult.CreateFailure(keyReadMessage);
        }

        if (!AiUiTextHelper.CanUseAiFeatures)
        {
            return AiFeaturePreflightResult.CreateFailure("KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.");
        }

        var rolloutBlockedMessage = tryGetRolloutBlockedMessage();
        if (!string.IsNullOrWhiteSpace(rolloutBlockedMessage))
        {
            return AiFeaturePreflightResult.CreateFailure(rolloutBlockedMessage);
        }

        // featureKey must be non-null because it is trimmed before sending.
        var response = await callFeaturePreflightAsync(new()
        {
            LicenseKey = licenseKey,
            FeatureKey = featureKey.Trim()
        }, cancellationToken);

        // In the mapped result, CanStartRequest takes the server's CanStartFeature value, so both
        // flags agree for preflight results.
        return createFeaturePreflightResult(response);
    }

    /// <summary>
    /// Führt den direkten KI-Status-Web-Aufruf aus.
    /// </summary>
    private static async Task<NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiTokenStatusResponseApiModel> callTokenStatusAsync(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiTokenStatusRequestApiModel requestModel,
        CancellationToken cancellationToken)
    {
        return await executeApiCallAsync(
            "Für den KI-Test müssen Sie mit dem Lumora-Backend verbunden sein.",
            async () =>
            {
                // The local stays null if no call assigns it. The return line then substitutes an
                // empty response model, so callers never receive null.
                NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiTokenStatusResponseApiModel? result = null;

                // With an active form, the call is wrapped in proxy protection bound to that form.
                // Without one it runs directly, and the manager is set up the same way in both
                // branches.
                var activeForm = NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm();
                if (activeForm is not null)
                {
                    await NorvoFen.Main.WebAccess.ProxyProtect.DoProxyProtectAsync(activeForm, async () =>
                    {
                        // Each call creates a new manager, so it uses the proxy configured at the
                        // moment of the call.
                        var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                        result = await manager.GetTokenStatus(requestModel, cancellationToken);
                    });
                }
                else
                {
                    var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                    result = await manager.GetTokenStatus(requestModel, cancellationToken);
                }

                return result ?? new NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiTokenStatusResponseApiModel();
            },
            () => new()
            {
                Succeeded = false,
                Message = "Für den KI-Test müssen Sie mit dem Lumora-Backend verbunden sein.",
                CanStartRequest = false
            });
    }

    /// <summary>
    /// Führt den direkten KI-Prompt-Web-Aufruf aus.
    /// </summary>
    private static async Task<NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiRunTestPromptResponseApiModel> callPromptAsync(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiRunTestPromptRequestApiModel requestModel,
        CancellationToken cancellationToken)
    {
        // Same pattern as callTokenStatusAsync, except that it sends the prompt request to
        // RunTestPrompt.
        return await executeApiCallAsync(
            "Für den KI-Test müssen Sie mit dem Lumora-Backend verbunden sein.",
            async () =>
            {
                NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiRunTestPromptResponseApiModel? result = null;

                var activeForm = NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm();
                if (activeForm is not null)
                {
                    await NorvoFen.Main.WebAccess.ProxyProtect.DoProxyProtectAsync(activeForm, async () =>
                    {
                        var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                        result = await manager.RunTestPrompt(requestModel, cancellationToken);
                    });
                }
                else
                {
                    var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                    result = await manager.RunTestPrompt(requestModel, cancellationToken);
                }

                return result ?? new NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiRunTestPromptResponseApiModel();
            },
            () => new()
            {
                Succeeded = false,
                Message = "Für den KI-Test müssen Sie mit dem Lumora-Backend verbunden sein.",
                CanStartRequest = false
            });
    }

    /// <summary>
    /// Führt den direkten Feature-Vorlauf-Web-Aufruf aus.
    /// </summary>
    /// <remarks>
    /// Die Vorlauf-Abfrage nutzt denselben bestehenden AI-REST-Manager.
    /// </remarks>
    private static async Task<NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiFeaturePreflightResponseApiModel> callFeaturePreflightAsync(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiFeaturePreflightRequestApiModel requestModel,
        CancellationToken cancellationToken)
    {
        // Same pattern as the other calls. Its offline result also clears CanStartFeature, which
        // the preflight mapping later copies into CanStartRequest.
        return await executeApiCallAsync(
            "Für die KI-Vorprüfung müssen Sie mit dem Lumora-Backend verbunden sein.",
            async () =>
            {
                NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiFeaturePreflightResponseApiModel? result = null;

                var activeForm = NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm();
                if (activeForm is not null)
                {
                    await NorvoFen.Main.WebAccess.ProxyProtect.DoProxyProtectAsync(activeForm, async () =>
                    {
                        var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                        result = await manager.GetFeaturePreflight(requestModel, cancellationToken);
                    });
                }
                else
                {
                    var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                    result = await manager.GetFeaturePreflight(requestModel, cancellationToken);
                }

                return result ?? new NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiFeaturePreflightResponseApiModel();
            },
            () => new()
            {
                Succeeded = false,
                Message = "Für die KI-Vorprüfung müssen Sie mit dem Lumora-Backend verbunden sein.",
                CanStartRequest = false,
                CanStartFeature = false
            });
    }

    /// <summary>
    /// Führt den direkten KI-Alt-Text-Web-Aufruf aus.
    /// </summary>
    private static async Task<NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiGenerateImageAltTextResponseApiModel> callImageAltTextAsync(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiGenerateImageAltTextRequestApiModel requestModel,
        CancellationToken cancellationToken)
    {
        // Same pattern, calling GenerateImageAltText; the offline response carries the alt-text
        // specific message.
        return await executeApiCallAsync(
            "Für die KI-Alt-Text-Generierung müssen Sie mit dem Lumora-Backend verbunden sein.",
            async () =>
            {
                NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiGenerateImageAltTextResponseApiModel? result = null;

                var activeForm = NorvoFen.Main.AppHost.MainHost.GetIntelligentActiveForm();
                if (activeForm is not null)
                {
                    await NorvoFen.Main.WebAccess.ProxyProtect.DoProxyProtectAsync(activeForm, async () =>
                    {
                        var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                        result = await manager.GenerateImageAltText(requestModel, cancellationToken);
                    });
                }
                else
                {
                    var manager = new NorvoFen.BackendRuntime.WebApiAccessor.AiRestApiManager(createServerInformation());
                    result = await manager.GenerateImageAltText(requestModel, cancellationToken);
                }

                return result ?? new NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiGenerateImageAltTextResponseApiModel();
            },
            () => new()
            {
                Succeeded = false,
                Message = "Für die KI-Alt-Text-Generierung müssen Sie mit dem Lumora-Backend verbunden sein.",
                CanStartRequest = false
            });
    }

    /// <summary>
    /// Führt einen proxygeschützten KI-Backendaufruf aus.
    /// </summary>
    /// <typeparam name="T">
    /// Erwarteter Ergebnis-Typ.
    /// </typeparam>
    /// <param name="offlineMessage">
    /// Nutzertext bei Netzwerk- oder Backendfehler.
    /// </param>
    /// <param name="action">
    /// Ausführende Web-Aktion.
    /// </param>
    /// <param name="createOfflineResult">
    /// Fabrikfunktion für ein Offline-Ergebnis.
    /// </param>
    private static async Task<T> executeApiCallAsync<T>(
        string offlineMessage,
        Func<Task<T>> action,
        Func<T> createOfflineResult)
    {
        try
        {
            // The await inside try is what brings exceptions from the asynchronous action into the
            // filter below. Returning the task without awaiting it would let those exceptions
            // escape the catch.
            return await action();
        }
        catch (Exception ex) when (isTransportFailure(ex))
        {
            // The when filter decides before the catch runs: only exceptions that
            // isTransportFailure accepts become the offline result. Other exceptions propagate
            // unchanged, and cancellation exceptions are not among the listed types.
            return createOfflineResult();
        }
    }

    /// <summary>
    /// Baut die gemeinsamen Serveroptionen für direkte KI-Aufrufe auf.
    /// </summary>
    private static NorvoFen.BackendRuntime.WebApiAccessor.Models.ServerInformation createServerInformation()
    {
        // Only the proxy is set; other server settings keep the ServerInformation defaults. The
        // proxy is read from the current web service manager on every call.
        return new NorvoFen.BackendRuntime.WebApiAccessor.Models.ServerInformation
        {
            Proxy = NorvoFen.Main.WebAccess.WebServiceManager.Current.WebProxy
        };
    }

    /// <summary>
    /// Stellt fest, ob die Lizenznummer gültig oder per UI-Testschalter überschrieben ist.
    /// </summary>
    private static string? tryGetCurrentLicenseKey(out string message)
    {
        // The three command-line names are tried in order, and ?? skips only null. The first name
        // that is present wins even when its value is blank; a blank value then falls through to
        // the licence manager instead of trying the next name.
        var overrideKey = NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("uitest-ai-license-key")
            ?? NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("uitestailicensekey")
            ?? NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("ui-test-ai-license-key");

        // An override key skips the IsLicenseKeyValid check entirely and is returned trimmed.
        if (!string.IsNullOrWhiteSpace(overrideKey))
        {
            message = string.Empty;
            return overrideKey.Trim();
        }

        // The stored key is trimmed first, so a key made only of spaces counts as missing even
        // when the manager reports it valid.
        var currentKey = NorvoFen.LicensingV17.LicenseManager.Instance.CurrentKey?.Trim();
        if (NorvoFen.LicensingV17.LicenseManager.Instance.IsLicenseKeyValid
            && !string.IsNullOrWhiteSpace(currentKey))
        {
            message = string.Empty;
            return currentKey;
        }

        // message is assigned on every path, as out parameters require. Callers pass this text
        // into their failure result.
        message = "Aktuell ist keine gültige Lizenznummer aktiv.";
        return null;
    }

    /// <summary>
    /// Meldet eine lokale Sperre, solange nicht der vorgesehene Backendstand verbunden ist.
    /// </summary>
    /// <remarks>
    /// Ist ein alternativer Backendserver konfiguriert, entfällt die Sperre.
    /// </remarks>
    private static string? tryGetRolloutBlockedMessage()
    {
        // There is no block when the alternative backend setting is non-empty, or when the base
        // URL equals the expected one. That comparison ignores case but nothing else, so a
        // trailing slash or a different scheme counts as a mismatch and blocks.
        if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["alternativeBackendBaseUrl"])
            || NorvoFen.BackendRuntime.Helper.BackendHelper.BaseUrl.Equals("https://backend.norvofen.example/17.2", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        // Both labels are the last path segment of their URL, so the message names the expected
        // segment and the connected one side by side.
        var expectedVersionLabel = getBackendVersionLabel("https://backend.norvofen.example/17.2");
        var currentVersionLabel = getBackendVersionLabel(NorvoFen.BackendRuntime.Helper.BackendHelper.BaseUrl);
        return $"Der öffentliche Lumora-Backendstand {expectedVersionLabel} ist aktuell noch nicht erreichbar. Verbunden ist nur der Fallback-Stand {currentVersionLabel}. Der KI-Testaufruf bleibt bis zum Rollout des passenden Backendstands deaktiviert.";
    }

    /// <summary>
    /// Erzeugt ein deterministisches KI-Tokenstatus-Ergebnis für UI-Testläufe.
    /// </summary>
    /// <remarks>
    /// Der Testzustand wird über die Befehlszeile gesetzt. Ohne diesen Schalter bleibt
    /// der produktive Pfad unverändert.
    /// </remarks>
    private static bool tryCreateUiTestTokenStatusResult(out AiTokenStatusResult result)
    {
        // The out parameter needs a value on the false path too; callers ignore it there.
        result = new AiTokenStatusResult();

        // A missing or blank state leaves the normal path in charge.
        var state = getUiTestAiStatusState();
        if (string.IsNullOrWhiteSpace(state))
        {
            return false;
        }

        result = createUiTestTokenStatusResult(state);
        return true;
    }

    /// <summary>
    /// Erzeugt ein deterministisches Feature-Vorlauf-Ergebnis für UI-Testläufe.
    /// </summary>
    private static bool tryCreateUiTestFeaturePreflightResult(string featureKey, out AiFeaturePreflightResult result)
    {
        result = new AiFeaturePreflightResult();

        var state = getUiTestAiStatusState();
        if (string.IsNullOrWhiteSpace(state))
        {
            return false;
        }

        // Reuses the token status for the same state and adds fixed estimate values. For example,
        // state "empty" gives CanStartRequest false and therefore CanStartFeature false. An
        // unknown state such as "ok" gives both flags true, with EstimatedTokens 12 against
        // MinimumStartTokens 1.
        var statusResult = createUiTestTokenStatusResult(state);
        result = new()
        {
            Succeeded = statusResult.Succeeded,
            Message = statusResult.Message,
            BalanceTokens = statusResult.BalanceTokens,
            ConsumedTokens = statusResult.ConsumedTokens,
            CanStartRequest = statusResult.CanStartRequest,
            CanPurchaseTokens = statusResult.CanPurchaseTokens,
            LicenseArticleNumber = statusResult.LicenseArticleNumber,
            LicenseArticleName = statusResult.LicenseArticleName,
            EntitlementKind = statusResult.EntitlementKind,
            LastBookingDateUtc = statusResult.LastBookingDateUtc,
            DurationMs = statusResult.DurationMs,
            FeatureKey = string.IsNullOrWhiteSpace(featureKey) ? "ImageAltText" : featureKey.Trim(),
            RequestType = "FeaturePreflight",
            ScenarioId = "UiTest",
            MinimumStartTokens = 1,
            EstimatedTokens = 12,
            EstimateSource = "UiTest",
            SampleCount = 0,
            StatisticsWindowDays = 0,
            EstimatePercentile = 0,
            PreflightPolicy = "UiTest",
            CanStartFeature = statusResult.CanStartRequest,
            ShouldWarn = false,
            WarningMessage = string.Empty
        };
        return true;
    }

    /// <summary>
    /// Erzeugt den deterministischen KI-Tokenstatus für einen Testzustand.
    /// </summary>
    private static AiTokenStatusResult createUiTestTokenStatusResult(string state)
    {
        // Matching uses the trimmed, invariant-lowercase state, so " Express " selects the express
        // branch. Unknown values fall to the default case with 100 tokens left and 20 consumed.
        // Only the home/blocked branch reports Succeeded false. The two empty branches succeed but
        // forbid starting, and they differ only in whether buying tokens is allowed.
        // LastBookingDateUtc and DurationMs keep their defaults in every branch.
        return state.Trim().ToLowerInvariant() switch
        {
            "home" or "blocked" => new()
            {
                Succeeded = false,
                Message = "KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.",
                BalanceTokens = 0,
                ConsumedTokens = 0,
                CanStartRequest = false,
                CanPurchaseTokens = false,
                LicenseArticleNumber = "ZP17F",
                LicenseArticleName = "NorvoFen 17 Freeware",
                EntitlementKind = "Blocked"
            },
            "express-empty" or "express" => new()
            {
                Succeeded = true,
                Message = "Für diese Lizenz sind keine KI-Tokens mehr vorhanden.",
                BalanceTokens = 0,
                ConsumedTokens = 120,
                CanStartRequest = false,
                CanPurchaseTokens = false,
                LicenseArticleNumber = "ZP17X",
                LicenseArticleName = "NorvoFen 17 Express",
                EntitlementKind = "Express"
            },
            "business-empty" or "empty" => new()
            {
                Succeeded = true,
                Message = "Für diese Lizenz sind keine KI-Tokens mehr vorhanden.",
                BalanceTokens = 0,
                ConsumedTokens = 120,
                CanStartRequest = false,
                CanPurchaseTokens = true,
                LicenseArticleNumber = "ZP17B",
                LicenseArticleName = "NorvoFen 17 Business",
                EntitlementKind = "Full"
            },
            _ => new()
            {
                Succeeded = true,
                Message = string.Empty,
                BalanceTokens = 100,
                ConsumedTokens = 20,
                CanStartRequest = true,
                CanPurchaseTokens = true,
                LicenseArticleNumber = "ZP17B",
                LicenseArticleName = "NorvoFen 17 Business",
                EntitlementKind = "Full"
            }
        };
    }

    /// <summary>
    /// Liefert den aktuell gesetzten UI-Testzustand für KI-Status und KI-Vorprüfung.
    /// </summary>
    private static string? getUiTestAiStatusState()
    {
        // Same first-non-null rule as the licence override: a blank value under an earlier name
        // hides the later names, and callers then treat the state as unset.
        return NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("uitest-ai-status")
            ?? NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("uitest-ai-preflight-state")
            ?? NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current.GetValue("uitest-ai-state");
    }

    /// <summary>
    /// Gibt den letzten sichtbaren Pfad-Block einer Backend-URL zurück.
    /// </summary>
    private static string getBackendVersionLabel(string baseUrl)
    {
        // Trailing slashes are removed first, so a URL ending in a slash still yields its last
        // segment. For example, a/b/c/ gives c. A string without a slash is returned whole, and an
        // empty or all-slash string gives an empty label.
        var normalizedUrl = baseUrl.TrimEnd('/');
        var lastSlashIndex = normalizedUrl.LastIndexOf('/');
        return lastSlashIndex >= 0
            ? normalizedUrl[(lastSlashIndex + 1)..]
            : normalizedUrl;
    }

    /// <summary>
    /// Stellt fest, ob ein Ausnahmefehler zu einem Offline-Fallback führt.
    /// </summary>
    private static bool isTransportFailure(Exception ex)
    {
        // Type patterns also match derived exception types. The message test is joined with ||, so
        // an exception of any type counts as a transport failure when its message contains the
        // unsuccessful-response text, compared without regard to case.
        return ex is NorvoFen.Main.WebAccess.MustHaveInternetConnectionException
            or System.Net.WebException
            or System.Net.Http.HttpRequestException
            or TimeoutException
            || ex.Message.Contains("Received unsuccessful response from Web API call.", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Erzeugt das interne KI-Statusergebnis aus dem genutzten Serverantwortmodell.
    /// </summary>
    private static AiTokenStatusResult createStatusResult(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiTokenStatusResponseApiModel response)
    {
        // Message falls back in two steps. A non-blank server message is kept as is; otherwise
        // success yields an empty string and failure yields a generic load-failure text, so failed
        // results here always carry text to show. Prompt, preflight and alt-text responses are
        // mapped through this method as well, so their shared status fields behave the same way.
        return new()
        {
            Succeeded = response.Succeeded,
            Message = !string.IsNullOrWhiteSpace(response.Message)
                ? response.Message
                : response.Succeeded
                    ? string.Empty
                    : "Der KI-Status konnte nicht geladen werden.",
            BalanceTokens = response.BalanceTokens,
            ConsumedTokens = response.ConsumedTokens,
            CanStartRequest = response.CanStartRequest,
            CanPurchaseTokens = response.CanPurchaseTokens,
            LicenseArticleNumber = response.LicenseArticleNumber,
            LicenseArticleName = response.LicenseArticleName,
            EntitlementKind = response.EntitlementKind,
            LastBookingDateUtc = response.LastBookingDateUtc,
            DurationMs = response.DurationMs
        };
    }

    /// <summary>
    /// Erzeugt das interne KI-Promptergebnis aus dem genutzten Serverantwortmodell.
    /// </summary>
    private static AiPromptRunResult createPromptResult(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiRunTestPromptResponseApiModel response)
    {
        // The prompt response is passed where a status response is expected, so the shared fields,
        // including the message fallback, come from createStatusResult. Only the run-specific
        // fields are read directly.
        var statusResult = createStatusResult(response);
        return new()
        {
            Succeeded = statusResult.Succeeded,
            Message = statusResult.Message,
            BalanceTokens = statusResult.BalanceTokens,
            ConsumedTokens = statusResult.ConsumedTokens,
            CanStartRequest = statusResult.CanStartRequest,
            CanPurchaseTokens = statusResult.CanPurchaseTokens,
            LicenseArticleNumber = statusResult.LicenseArticleNumber,
            LicenseArticleName = statusResult.LicenseArticleName,
            EntitlementKind = statusResult.EntitlementKind,
            LastBookingDateUtc = statusResult.LastBookingDateUtc,
            DurationMs = statusResult.DurationMs,
            UsedTokens = response.UsedTokens,
            ResultText = response.ResultText,
            ProviderName = response.ProviderName,
            IsExternalProcessing = response.IsExternalProcessing
        };
    }

    /// <summary>
    /// Erzeugt das interne Feature-Vorlaufergebnis aus dem genutzten Serverantwortmodell.
    /// </summary>
    private static AiFeaturePreflightResult createFeaturePreflightResult(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiFeaturePreflightResponseApiModel response)
    {
        // CanStartRequest comes from CanStartFeature, not from the mapped status. A preflight that
        // forbids the feature therefore also forbids starting, even if the generic status would
        // allow it.
        var statusResult = createStatusResult(response);
        return new()
        {
            Succeeded = statusResult.Succeeded,
            Message = statusResult.Message,
            BalanceTokens = statusResult.BalanceTokens,
            ConsumedTokens = statusResult.ConsumedTokens,
            CanStartRequest = response.CanStartFeature,
            CanPurchaseTokens = statusResult.CanPurchaseTokens,
            LicenseArticleNumber = statusResult.LicenseArticleNumber,
            LicenseArticleName = statusResult.LicenseArticleName,
            EntitlementKind = statusResult.EntitlementKind,
            LastBookingDateUtc = statusResult.LastBookingDateUtc,
            DurationMs = statusResult.DurationMs,
            FeatureKey = response.FeatureKey,
            RequestType = response.RequestType,
            ScenarioId = response.ScenarioId,
            MinimumStartTokens = response.MinimumStartTokens,
            EstimatedTokens = response.EstimatedTokens,
            EstimateSource = response.EstimateSource,
            SampleCount = response.SampleCount,
            StatisticsWindowDays = response.StatisticsWindowDays,
            EstimatePercentile = response.EstimatePercentile,
            PreflightPolicy = response.PreflightPolicy,
            CanStartFeature = response.CanStartFeature,
            ShouldWarn = response.ShouldWarn,
            WarningMessage = response.WarningMessage
        };
    }

    /// <summary>
    /// Erzeugt das interne KI-Alt-Text-Ergebnis aus dem genutzten Serverantwortmodell.
    /// </summary>
    private static AiImageAltTextResult createImageAltTextResult(
        NorvoFen.BackendRuntime.WebApiAccessor.Models.AI.AiGenerateImageAltTextResponseApiModel response)
    {
        // The shared fields come from createStatusResult as with prompts. Language and Warnings
        // come directly from the alt-text response.
        var statusResult = createStatusResult(response);
        return new()
        {
            Succeeded = statusResult.Succeeded,
            Message = statusResult.Message,
            BalanceTokens = statusResult.BalanceTokens,
            ConsumedTokens = statusResult.ConsumedTokens,
            CanStartRequest = statusResult.CanStartRequest,
            CanPurchaseTokens = statusResult.CanPurchaseTokens,
            LicenseArticleNumber = statusResult.LicenseArticleNumber,
            LicenseArticleName = statusResult.LicenseArticleName,
            EntitlementKind = statusResult.EntitlementKind,
            LastBookingDateUtc = statusResult.LastBookingDateUtc,
            DurationMs = statusResult.DurationMs,
            UsedTokens = response.UsedTokens,
            ResultText = response.ResultText,
            Language = response.Language,
            ProviderName = response.ProviderName,
            IsExternalProcessing = response.IsExternalProcessing,
            Warnings = response.Warnings ?? Array.Empty<string>()
        };
    }

    /// <summary>
    /// Markiert zentral, dass serverseitig realer KI-Tokenverbrauch stattgefunden hat.
    /// </summary>
    private static void markTokenUsageIfNeeded(long usedTokens)
    {
        // Zero and negative counts are ignored, so runs that report no usage, such as offline
        // responses, never call the tracker.
        if (usedTokens > 0)
        {
            AiTokenStatusRefreshTracker.MarkTokenUsage();
        }
    }
}
