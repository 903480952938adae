/*
 * Wraps an array of widget entries, each of which ToViewEntryModel produces.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  internal sealed class OnPageEditingGetInsertableWidgetsResultApiModel
  {
    public OnPageEditingGetInsertableWidgetEntryModel[] Widgets { get; set; }
  }
}
