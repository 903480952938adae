/*
 * Where a shortcut may be processed: main view only, nowhere, everywhere, or dialogs only.
 */
namespace NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement;

public enum ShortcutProcessingMode
{
    OnlyAllowedInMainView,
    ForbiddenEverywhere,
    AllowedEverywhere,
    OnlyAllowedInDialogs
}
