namespace NorvoFen.Main.Tools.AI
{
    internal static class AiTokenStatusRefreshTracker
    {
        /// <summary>
        /// Readers compare this counter with a value they stored earlier. Only the change matters,
        /// not the number itself.
        /// </summary>
        private static long tokenUsageVersion;

        /// <summary>
        /// Interlocked.Read keeps the 64-bit read atomic even on 32-bit processes.
        /// </summary>
        public static long TokenUsageVersion => Interlocked.Read(ref tokenUsageVersion);

        /// <summary>
        /// Erhöht die Version der KI-Aufrufe. Dient lediglich dazu, dass Tokenstati von KI-Funktionen,
        /// die bereits in Benutzung sind, die Tokens aktualisieren.
        /// </summary>
        public static void MarkTokenUsage()
        {
            Interlocked.Increment(ref tokenUsageVersion);
        }
    }
}
