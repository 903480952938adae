/*
 * Maps the license edition and the AI token status to the message and action link shown in the UI,
 * and removes duplicate status messages. An edition without AI features takes precedence over
 * everything else. Next, an Express license with no tokens gets a fixed message and an upgrade
 * link; Express is detected from the current edition or from the status's entitlement, article
 * number or article name. Otherwise the status's own message is shown, plus a token-purchase link
 * if purchasing is allowed. Message comparison ignores case, surrounding whitespace and runs of
 * inner whitespace.
 */
using NorvoFen.LicensingV17;

namespace NorvoFen.Main.Tools.AI
{
    /// <summary>
    /// Pairs a link label with one of the command strings defined in AiUiTextHelper.
    /// </summary>
    internal sealed record AiStatusActionLink(string Text, string Command);

    internal static class AiUiTextHelper
    {
        public const string HomeAiUnavailableMessage =
            "KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.";
        public const string ExpressNoTokensMessage =
            "In Ihrer Lizenz sind keine KI-Tokens mehr vorhanden. Zusätzliche KI-Tokens sind nur in der Business-Version verfügbar.";
        public const string BusinessUpgradeActionText = "Auf Business-Version upgraden";
        public const string HomePurchaseActionText = "NorvoFen kaufen";
        public const string PrivacyPolicyCommand = "ai-privacy-policy";
        public const string AiTermsCommand = "ai-terms";
        public const string BusinessUpgradeCommand = "ai-business-upgrade";
        public const string HomePurchaseCommand = "BuyFromFreewareVersion";
        public const string TokenPurchaseCommand = "ai-token-purchase";
        public const string AiManualCommand = "ai-functions";
        public const string ImageAltTextManualCommand = "ai-image-alt-text";
        public const string TokenManualCommand = "ai-tokens";

        /// <summary>
        /// Read from the license manager on every access, so the value reflects the current license
        /// without caching.
        /// </summary>
        public static bool CanUseAiFeatures => LicenseManager.Instance.HasFeature(FeatureTypes.AiFunctions);

        public static bool IsAiUnavailableForCurrentEdition => !CanUseAiFeatures;

        public static bool IsAiUnavailableForEdition(AiTokenStatusResult status)
        {
            return IsAiUnavailableForCurrentEdition;
        }

        /// <summary>
        /// Order matters: edition unavailability overrides everything, then the Express no-token
        /// case replaces the status message; otherwise the status message is returned unchanged.
        /// </summary>
        public static string NormalizeStatusMessage(AiTokenStatusResult status)
        {
            if (IsAiUnavailableForCurrentEdition)
                return HomeAiUnavailableMessage;

            if (IsExpressTokenUnavailable(status))
                return ExpressNoTokensMessage;

            return status.Message;
        }

        /// <summary>
        /// Express licenses always get the upgrade link, even when tokens could be purchased; null
        /// means no link is shown.
        /// </summary>
        public static AiStatusActionLink? GetStatusActionLink(AiTokenStatusResult status)
        {
            if (IsAiUnavailableForCurrentEdition)
                return GetAiUnavailableForEditionActionLink();

            if (IsExpressLicense(status))
                return new AiStatusActionLink(BusinessUpgradeActionText, BusinessUpgradeCommand);

            if (status.CanPurchaseTokens)
                return new AiStatusActionLink("KI-Tokens kaufen", TokenPurchaseCommand);

            return null;
        }

        public static AiStatusActionLink GetAiUnavailableForEditionActionLink()
        {
            return new AiStatusActionLink(HomePurchaseActionText, HomePurchaseCommand);
        }

        /// <summary>
        /// Keeps the first occurrence of each message in input order, trimmed, and drops null or
        /// blank entries. "Kein Guthaben" and " kein  guthaben " count as one message, and the
        /// first form is kept.
        /// </summary>
        public static IReadOnlyList<string> DistinctMessages(IEnumerable<string?>? messages)
        {
            if (messages is null)
                return Array.Empty<string>();

            var result = new List<string>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var message in messages)
            {
                var trimmedMessage = message?.Trim();

                var normalizedMessage = NormalizeComparableMessage(trimmedMessage);
                // The blank check comes first, so whitespace-only entries never reach the set.
                if (!string.IsNullOrWhiteSpace(trimmedMessage) && seen.Add(normalizedMessage))
                    result.Add(trimmedMessage);
            }

            return result;
        }

        /// <summary>
        /// Removes entries equivalent to excludedMessage under the same normalization; a null or
        /// blank exclusion removes nothing, because blank entries are already gone.
        /// </summary>
        public static IReadOnlyList<string> DistinctMessagesExcept(IEnumerable<string?>? messages, string? excludedMessage)
        {
            var normalizedExcludedMessage = NormalizeComparableMessage(excludedMessage);

            return DistinctMessages(messages)
                .Where(message => !string.Equals(
                    NormalizeComparableMessage(message),
                    normalizedExcludedMessage,
                    StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        /// <summary>
        /// Returns false for a null or blank probe; otherwise returns true if any message matches
        /// after normalization, ignoring case.
        /// </summary>
        public static bool ContainsEquivalentMessage(IEnumerable<string?>? messages, string? message)
        {
            var normalizedMessage = NormalizeComparableMessage(message);
            if (string.IsNullOrWhiteSpace(normalizedMessage))
                return false;

            return DistinctMessages(messages).Any(value => string.Equals(
                NormalizeComparableMessage(value),
                normalizedMessage,
                StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// All three conditions must hold: an Express license, no request allowed, and a balance of
        /// zero or less.
        /// </summary>
        private static bool IsExpressTokenUnavailable(AiTokenStatusResult status)
        {
            return IsExpressLicense(status)
                && !status.CanStartRequest
                && status.BalanceTokens <= 0;
        }

        /// <summary>
        /// Any single signal is enough: the running edition, an entitlement kind of Express, an
        /// article number starting with ZP17X, or an article name containing Express; null fields
        /// count as no match.
        /// </summary>
        private static bool IsExpressLicense(AiTokenStatusResult status)
        {
            return IsCurrentEditionExpress()
                || string.Equals(status.EntitlementKind?.Trim(), "Express", StringComparison.OrdinalIgnoreCase)
                || (status.LicenseArticleNumber?.Trim().StartsWith("ZP17X", StringComparison.OrdinalIgnoreCase) ?? false)
                || status.LicenseArticleName?.IndexOf("Express", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool IsCurrentEditionExpress()
        {
            var currentVersion = LicenseManager.Instance.CurrentVersion;
            return currentVersion != null && currentVersion.VersionType == VersionTypes.Express;
        }

        /// <summary>
        /// Splitting with null separators splits at any whitespace, and rejoining with single
        /// spaces turns "Keine\n  Tokens" into "Keine Tokens". Case is left unchanged, because
        /// callers compare ignoring case.
        /// </summary>
        private static string NormalizeComparableMessage(string? message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return string.Empty;

            return string.Join(
                " ",
                message.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
