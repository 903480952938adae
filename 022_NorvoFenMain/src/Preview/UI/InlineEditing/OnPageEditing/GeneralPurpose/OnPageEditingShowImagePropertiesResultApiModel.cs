/*
 * Reports whether the dialog was closed with OK.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowImagePropertiesResultApiModel
    {
        public bool ClosedWithOK { get; set; }
    }
}
