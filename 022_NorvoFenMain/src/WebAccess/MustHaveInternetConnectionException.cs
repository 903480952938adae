using System;
using System.Text.RegularExpressions;

namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// Builds the user-facing German message from Reason so callers can pass a fragment or a full
    /// sentence.
    /// </summary>
    [Serializable]
    public class MustHaveInternetConnectionException : Exception
    {
        public MustHaveInternetConnectionException(string reason)
        {
            this.Reason = reason;
        }

        public string Reason { get; }

        /// <summary>
        /// Null or empty Reason gives the generic text. A full sentence is used as is; anything
        /// else is appended to the generic prefix.
        /// </summary>
        public override string Message
        {
            get
            {
                if (String.IsNullOrEmpty(Reason))
                    return "Sie müssen mit dem Internet verbunden sein.";
                
                if (isFullSentence(Reason))
                    return Reason;

                return "Sie müssen mit dem Internet verbunden sein: " + make(Reason);
            }
        }

        /// <summary>
        /// Counts as a full sentence if it ends with a period and has at least five
        /// whitespace-separated words. "Bitte verbinden Sie sich jetzt." (5 words) qualifies;
        /// "Update laden." does not.
        /// </summary>
        private static bool isFullSentence(string reason)
        {
            if (String.IsNullOrWhiteSpace(reason))
                return false;

            if (!reason.EndsWith("."))
                return false;

            var len = Regex.Split(reason.Trim(), "\\s+").Length;

            return len >= 5;
        }

        private static string make(string reason)
        {
            if (String.IsNullOrWhiteSpace(reason))
                return String.Empty;

            // Collapses trailing periods so exactly one remains: " Lizenz prüfen.. " becomes
            // "Lizenz prüfen.".
            reason = reason.Trim().TrimEnd('.').Trim();
            return reason + ".";
        }
    }
}
