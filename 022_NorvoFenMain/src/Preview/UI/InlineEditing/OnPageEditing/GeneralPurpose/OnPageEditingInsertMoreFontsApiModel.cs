/*
 * Empty request type that carries no fields.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingInsertMoreFontsApiModel
    {
    }
}
