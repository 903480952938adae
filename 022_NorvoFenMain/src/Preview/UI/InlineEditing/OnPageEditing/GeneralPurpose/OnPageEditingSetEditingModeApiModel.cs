/*
 * Holds one flag asking to switch the editing mode on or off.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSetEditingModeApiModel
    {
        public bool Activate { get; set; }
    }
}
