using System.Linq;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    /// <summary>
    /// Controller notifying webview and changing behaviour on webview 2.
    /// To materialize live changes from the Blazor main engine.
    /// </summary>
    internal sealed class OnPageEditingNotifyWebView2FromLiveChangesController
    {
        /// <summary>
        /// Notify to use given new selection
        /// </summary>
        /// <param name="info">The selection info given new</param>
        public void UpdateToLayoutInlineEditing(InlineEditingSelectionInformation info)
        {
        }
    }
}
