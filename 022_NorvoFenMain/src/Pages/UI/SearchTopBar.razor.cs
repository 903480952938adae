/*
 * Handles the top-bar search box: Enter or a click sends the trimmed, non-blank search text to the
 * command router as a ShowSearchFindForm command, which is run later from the idle queue.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI;

public partial class SearchTopBar : MainComponentChildPanelsBase
{
    [Inject] private MainFormContext Context { get; set; } = null!;

    private string? _searchText;
    /// <summary>
    /// Handles the Enter key press event to trigger a search action.
    /// </summary>
    private void HandleSearchKeyPress(KeyboardEventArgs e)
    {
        if (e?.Key == "Enter")
        {
            HandleSearchClick();
        }
    }

    private void HandleSearchClick()
    {
        if (string.IsNullOrWhiteSpace(_searchText))
            return;

        // The lambda reads _searchText when the idle queue runs it, not when the click happened,
        // so later edits to the box can change the searched text.
        MainHost.Instance.IdleQueueProcessor.Add("Search bar", () =>
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                AppCommandTypes.ShowSearchFindForm,
                new UICommandArgs().SetValue("searchText", _searchText.Trim()));
        });
    }
}
