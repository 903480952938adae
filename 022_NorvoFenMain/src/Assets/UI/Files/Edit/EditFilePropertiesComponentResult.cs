namespace NorvoFen.Main.Assets.UI.Files.Edit;

/// <summary>
/// the instance that is used to return the result of 
/// the EditFilePropertiesComponent's modal dialog.
/// </summary>
public sealed class EditFilePropertiesComponentResult
{
	/// <summary>
	/// Id of the stored asset, or 0 when no asset was loaded.
	/// </summary>
	public int FileAssetId { get; set; }
}
