/*
 * Pairs the capture settings with temporary image and error-log file paths, as deserialized from
 * the program's JSON parameter file.
 */
using NorvoFen.ScreenShotter.ClientLibrary;

namespace NorvoFen.ScreenShotter.ClientLibrary.Internals;

internal sealed class InternalScreenShotInformation
{
    public ScreenShotInformation Information { get; set; }

    public string TempImageFilePath { get; set; }

    public string TempErrorLogFilePath { get; set; }
}
