/*
 * Declares show, hide and text-change operations for notify bars, each paired with an
 * EventCallback property; hide and change address a bar by its unique ID string.
 */
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.UI.NotifyBars;

public interface INotifyBarService
{
    EventCallback<NotifyBarShowInfo> OnShow { get; set; }
    EventCallback<string> OnHide { get; set; }
    EventCallback<Tuple<string, string>> OnChangeText { get; set; }

    Task ShowNotifyBar(NotifyBarShowInfo info);
    Task HideNotifyBar(string uniqueID);
    Task ChangeNotifyBarText(string uniqueID, string newText);
}
