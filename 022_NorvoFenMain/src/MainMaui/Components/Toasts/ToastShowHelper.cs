/*
 * Shows an info toast through Blazored.Toast for a ToastShowInfo. It does nothing when the info is
 * null or its text is empty, and attaches the optional ClickAction as the toast's click handler.
 */
using Blazored.Toast.Services;
namespace NorvoFen.Main.MainMaui.Components.Toasts;

public static class ToastShowHelper
{
    public static void DoShow(IToastService toast, ToastShowInfo showInfo)
    {
        if (string.IsNullOrEmpty(showInfo?.Text)) return;

        if (showInfo.ClickAction is null)
        {
            toast.ShowInfo(showInfo.Text);
        }
        else
        {
            toast.ShowInfo(showInfo.Text, options =>
            {
                options.OnClick = () =>
                {
                    // The task returned by ClickAction is not awaited here.
                    showInfo.ClickAction();
                };
            });
        }
    }
}

public sealed class ToastShowInfo
{
    public string Text { get; init; }

    public Func<Task> ClickAction { get; init; }
}
