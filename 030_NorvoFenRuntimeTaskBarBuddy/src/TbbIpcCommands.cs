/*
 * Holds the command names that can be compared with a parsed Command. They mix two spelling
 * styles, so each must be kept exactly as written.
 */
namespace NorvoFen.RuntimeTaskBarBuddy
{
    internal static class TbbIpcCommands
    {
        public const string
            ShowMainWindow = @"ShowMainWindow",
            ShowCheckHyperLinkDialog = @"show-check-hyperlinks-dialog",
            ShowTimePlanningDialog = @"show-time-planning-dialog",
            ClearInternalLists = @"clear-internal-lists",
            GetLoadedProjectBaseFolderPath = @"GetLoadedProjectBaseFolderPath",
            GotoElement = @"GotoElement";
    }
}
