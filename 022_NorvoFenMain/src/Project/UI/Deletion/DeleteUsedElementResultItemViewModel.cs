/*
 * Carries one entry of the deletion reference list: file, image, article and page IDs, a UIName
 * and a CanGoto flag.
 */
namespace NorvoFen.Main.Project.UI.Deletion;

public sealed class DeleteUsedElementResultItemViewModel
{
	#region Properties, Indexers

	public int FileAssetId { get; set; }
	public int ImageAssetId { get; set; }
	public int ArticleId { get; set; }
	public int PageId { get; set; }
	public bool CanGoto { get; set; }
	public string UIName { get; set; }

	#endregion
}
