/*
 * A mutable record holding the editable attribute-set name, which starts empty.
 */
namespace NorvoFen.Main.Shop.UI.ArticleAttributes;

internal sealed record ShopArticleAttributeSetEditModel
{
    public string Name { get; set; } = string.Empty;
}
