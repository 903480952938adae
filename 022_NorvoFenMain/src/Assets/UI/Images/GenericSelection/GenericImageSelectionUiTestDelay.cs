/*
 * Waits a configured number of milliseconds before image-selection loading continues; the setting
 * comes from the first non-blank of three command-line keys, or else from an environment variable.
 */
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection;

internal static class GenericImageSelectionUiTestDelay
{
    public static async Task DelayAsync(CancellationToken cancellationToken)
    {
        int delayMilliseconds = GetDelayMilliseconds();
        // A missing or unparsable setting also gives 0, so normal runs return without any delay.
        if (delayMilliseconds <= 0)
        {
            return;
        }

        await Task.Delay(delayMilliseconds, cancellationToken);
    }

    private static int GetDelayMilliseconds()
    {
        string? configuredValue = GetConfiguredValue();
        if (!int.TryParse(configuredValue, out int delayMilliseconds))
        {
            return 0;
        }

        // Example: 8000 becomes 5000, and -20 becomes 0.
        return Math.Clamp(delayMilliseconds, 0, 5000);
    }

    private static string? GetConfiguredValue()
    {
        string?[] keys =
        {
            "uitest-image-selection-load-delay-ms",
            "uitestimageselectionloaddelayms",
            "ui-test-image-selection-load-delay-ms"
        };

        foreach (string? key in keys)
        {
            string? value = ProducerCommandLineInfo.Current.GetValue(key, null);
            // Blank values are skipped so that later keys can still apply.
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
        }

        return Environment.GetEnvironmentVariable("ZP_UI_TEST_IMAGE_SELECTION_LOAD_DELAY_MS");
    }
}
