/*
 * Reports whether the editing mode is active.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingSetEditingModeResultApiModel
    {
        public bool IsActive { get; set; }
    }
}
