/*
 * Declares an empty sealed class, so its instances carry no data.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  internal sealed class OnPageEditingGetInsertableWidgetsApiModel
  {

  }
}
