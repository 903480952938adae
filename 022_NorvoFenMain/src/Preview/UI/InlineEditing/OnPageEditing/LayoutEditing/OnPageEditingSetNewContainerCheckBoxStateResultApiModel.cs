/*
 * Declares an empty sealed class, so its instances carry no data.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
  internal sealed class OnPageEditingSetNewContainerCheckBoxStateResultApiModel
  {
  }
}
