/*
 * Pairs a language code with its display name, both defaulting to empty.
 */
namespace NorvoFen.Main.Shop.UI.Texts;

public sealed class ShopTextsComponentLanguageOption
{
	public string LanguageCode { get; init; } = string.Empty;

	public string DisplayName { get; init; } = string.Empty;
}
