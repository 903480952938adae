/*
 * Compact category entry with id, parent id, display name and a CSS icon class that defaults to a
 * folder icon.
 */
namespace NorvoFen.Main.Assets.UI.Images.Main.Models;

public sealed class WebAssetCategoryCompactViewModel
{
	public int Id { get; set; } = 0;

	public int ParentId { get; set; } = 0;

	public string? IconCssClass { get; set; } = "bi bi-folder";

	public string? Name { get; set; } = null;
}
