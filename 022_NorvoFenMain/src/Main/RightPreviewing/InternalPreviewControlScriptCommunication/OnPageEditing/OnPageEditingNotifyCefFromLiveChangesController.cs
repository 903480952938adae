using Newtonsoft.Json;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing
    {
    /// <summary>
    /// Shows a layout value changed in a dialog that is still open live in the preview of the old main
    /// window: the preview's inline-editing script gets the element's layout values anew, as the
    /// "layoutUIValueChanged" notification of the preview for the same changes.
    /// </summary>
    internal sealed class OnPageEditingNotifyCefFromLiveChangesController
        {
        /// <summary>
        /// Dropped silently while the main window or its preview does not exist.
        /// </summary>
        public void UpdateToLayoutInlineEditing(InlineEditingSelectionInformation info)
            {
            PreviewJavaScriptCaller.NotifyInlineEditingScript(
                "layoutUIValueChanged",
                JsonConvert.SerializeObject(OnPageEditingLayoutScriptCommunicatonImplementation.CoreGetLayoutValuesResult(info))
            );
            }
        }
    }
