/*
 * Tells the caller of the shop texts dialog whether changes were saved.
 */
namespace NorvoFen.Main.Shop.UI.Texts;

public sealed class ShopTextsComponentResult
{
	public bool SavedChanges { get; init; }
}
