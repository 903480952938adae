namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
  /// <summary>
  /// Edit outcome that carries the same image fields as the other image results.
  /// </summary>
  internal sealed class OnPageEditingEditImageResultApiModel
  {
    public bool DidChange { get; set; }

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
  }
}
