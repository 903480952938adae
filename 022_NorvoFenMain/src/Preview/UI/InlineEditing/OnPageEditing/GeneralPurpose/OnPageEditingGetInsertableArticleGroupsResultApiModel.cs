/*
 * The result for insertable article groups: an array of entries that ToViewEntryModel2 fills from
 * ArticleSelectElementInformation. Each entry holds names, categories, allowed areas, order
 * position, search keywords and a base64 preview that is empty when there is no bitmap.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  internal sealed class OnPageEditingGetInsertableArticleGroupsResultApiModel
  {
    public OnPageEditingGetInsertableArticleGroupEntryModel[] ArticleGroups { get; set; }
  }

  internal sealed class OnPageEditingGetInsertableArticleGroupEntryModel
  {
    public string Name { get; set; }
    public string NameIntelligent { get; set; }
    public string UiName { get; set; }
    public string MainCategoryName { get; set; }
    public string MainCategoryUiName { get; set; }
    public string CategoryName { get; set; }
    public string CategoryUiName { get; set; }
    public string[] AllowedAreas { get; set; }
    public string PreviewBase64 { get; set; }
    public int OrderPosition { get; set; }
    public string FilterAndSearchKeywords { get; set; }
  }
}
