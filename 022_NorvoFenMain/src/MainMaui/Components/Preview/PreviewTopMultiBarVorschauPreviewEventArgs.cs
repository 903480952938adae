/*
 * Carries no data; raising the event is the only signal.
 */
namespace NorvoFen.Main.MainMaui.Components.Preview
{
    public sealed class PreviewTopMultiBarVorschauPreviewEventArgs : EventArgs
    {
    }
}
