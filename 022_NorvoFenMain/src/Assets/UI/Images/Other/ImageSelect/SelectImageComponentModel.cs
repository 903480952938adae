using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Images.Main.Models;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;

public sealed class SelectImageComponentModel
{
	/// <summary>
	/// what we have to show to user
	/// </summary>
	public List<WebAssetCategoryCompactViewModel> TreeDataSource { get; set; }

	/// <summary>
	/// Set once from the caller's InputParameters. It may be null, which is why readers use ?. on
	/// it.
	/// </summary>
	public SelectImageComponentParameters Parameters { get; set; }

	/// <summary>
	/// Which category is currently selected
	/// </summary>
	public int SelectedCategoryId { get; set; }

	/// <summary>
	/// Category whose images are to be filled once the images component is available
	/// </summary>
	public int? WantFillImagesForCategoryId { get; set; }

	/// <summary>
	/// only show albums with image, can be changed in the chooser later but is good default
	/// </summary>
	public bool OnlyShowAlbumsWithImage { get; } = true;


}
