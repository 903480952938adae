/*
 * Reports whether the dialog closed with OK and whether the page needs building.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowPageGooglePropertiesResultApiModel
    {
        public bool ClosedWithOK { get; set; }
        public bool NeedBuildPage { get; set; }
    }
}
