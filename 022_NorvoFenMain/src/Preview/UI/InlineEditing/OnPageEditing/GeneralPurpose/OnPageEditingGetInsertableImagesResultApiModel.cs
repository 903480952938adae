namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  /// <summary>
  /// Insertable images sent to the editor.
  /// </summary>
  internal sealed class OnPageEditingGetInsertableImagesResultApiModel
  {
    public OnPageEditingGetInsertableImageEntryModel[] Images { get; set; }
  }

  /// <summary>
  /// Insertable image entry: the image fields match the insert result, plus the category and both
  /// output file names.
  /// </summary>
  internal sealed class OnPageEditingGetInsertableImageEntryModel
  {
    public int CategoryId { get; set; }
    public string CategoryName { get; set; }
    public int ImageAssetId { get; set; }
    /// <summary>
    /// Object id, i.e. {$000123$} au {$proj.id$} ...
    /// or handled already, i.e. an already resolved id.
    /// </summary>
    public string ImageAssetObjectId { get; set; }
    public string ImageAssetObjectIdFull { get; set; }
    public string ImageAssetObjectIdPath { get; set; }
    /// <summary>
    /// Url which can be used to see current uncompressed image
    /// </summary>
    public string TemporaryImageUrl { get; set; }
    /// <summary>
    /// Title / description, usefull for img src or figure caption etc
    /// </summary>
    public string ImageTitle { get; set; }
    /// <summary>
    /// Macro expression form of the title, bound to the image ID.
    /// </summary>
    public string ImageTitlePermanent { get; set; }
    /// <summary>
    /// Alt text, usefull for img alt info
    /// </summary>
    public string ImageAlt { get; set; }
    public string ImageAltPermanent { get; set; }

    /// <summary>
    /// File names of the workspace output and the working copy output.
    /// </summary>
    public string ContentCopyImageFileName { get; set; }
    public string WorkingCopyImageFileName { get; set; }
  }
}
