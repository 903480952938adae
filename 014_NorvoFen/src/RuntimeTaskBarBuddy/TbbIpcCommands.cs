namespace NorvoFen.RuntimeTaskBarBuddy
{
  /// <summary>
  /// Definitions of the commands used for communication from \RuntimeGUI to \RuntimeTaskbarBuddy
  /// </summary>
  static class TbbIpcCommands
  {
    /// <summary>
    /// Command for showing the main Window
    /// Argument(s) : none
    /// </summary>
    public const string ShowMainWindow = "ShowMainWindow";

    /// <summary>
    /// Command for showing the check hyperlinks dialog
    /// </summary>
    public const string ShowCheckHyperLinkDialog = "show-check-hyperlinks-dialog";

    /// <summary>
    /// Command for showing the time planning dialog
    /// </summary>
    public const string ShowTimePlanningDialog = "show-time-planning-dialog";

    /// <summary>
    /// Command for clearing the internal lists
    /// </summary>
    public const string ClearInternalLists = "clear-internal-lists";

    /// <summary>
    /// Get the base path of the loaded project file
    /// </summary>
    public const string GetLoadedProjectBaseFolderPath = "GetLoadedProjectBaseFolderPath";

    /// <summary>
    /// Go to element REST call or IPC command
    /// </summary>
    public const string GotoElement = "GotoElement";
  }
}
