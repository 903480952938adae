namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

/// <summary>The kind of an article attribute's value.</summary>
public enum ShopArticleAttribute
{
    /// <summary>Text over <c>TextMultiLineRowCount</c> lines.</summary>
    Text = 0,
    TextMultiLine = Text,
    MultiLine = Text,

    Numeric = 1,

    /// <summary>One of the attribute's list values (<c>SelectListValues</c>, one per line), or an own one where allowed.</summary>
    Select = 2,
    SelectList = Select,

    Boolean = 3,
}
