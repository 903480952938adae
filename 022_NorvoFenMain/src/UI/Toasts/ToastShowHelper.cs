/*
 * Extension for the Blazored toast service that shows an info toast from a ToastShowInfo. A click
 * handler is attached only when ClickAction is set.
 */
using Blazored.Toast.Services;

namespace NorvoFen.Main.UI.Toasts;

public static class ToastShowHelper
{
    public static void DoShowToastInfoExtended(
        this IToastService toast,
        ToastShowInfo showInfo)
    {
        // A null showInfo or a null or empty Text shows nothing. Past this check, showInfo is
        // known to be non-null.
        if (string.IsNullOrEmpty(showInfo?.Text))
            return;

        if (showInfo.ClickAction == null)
        {
            toast.ShowInfo(showInfo.Text);
            return;
        }

        toast.ShowInfo(showInfo.Text, e =>
        {
            e.OnClick = () => showInfo.ClickAction();
        });
    }
}

public sealed class ToastShowInfo
{
    public string? Text { get; init; }
    public Func<Task>? ClickAction { get; init; }
}
