/*
 * Returns the chosen dialog result as a string.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowMessageBoxResultApiModel
    {
        public string DialogResult { get; set; }
    }
}
