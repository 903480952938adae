/*
 * Carries a command name and its string parameters from a Blazor web API call notification.
 */
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Preview.UI;

public sealed class BlazorWebApiCallNotificationReceivedEventArgs : EventArgs
{
    public string? CommandName
    {
        get;
        set;
    }

    public StringStringDictionary? CommandParameters
    {
        get;
        set;
    }
}
