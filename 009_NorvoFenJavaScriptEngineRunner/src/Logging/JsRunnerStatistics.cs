/*
 * Counts script runs for the logger; Dump writes the current count as one log line.
 */
namespace NorvoFen.JavaScriptEngineRunner.Logging;

public sealed class JsRunnerStatistics
{
    public int TotalScriptRuns { get; set; }
}

public static class JsRunnerStatisticsExtensions
{
    public static void Dump(this JsRunnerStatistics statistics, IJsRunnerLogger logger)
    {
        logger.Log($"Statistiken — Gesamte Skript-Aufrufe: {statistics.TotalScriptRuns}.");
    }
}
