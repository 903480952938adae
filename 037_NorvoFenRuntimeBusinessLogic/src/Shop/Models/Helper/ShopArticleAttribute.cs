namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

/// <summary>The kind of an article attribute's value.</summary>
public enum ShopArticleAttribute
{
    /// <summary>Text over <c>TextMultiLineRowCount</c> lines.</summary>
    TextMultiLine = 0,
    Text = TextMultiLine,
    MultiLine = TextMultiLine,

    Numeric = 1,

    /// <summary>One of the attribute's list values (<c>SelectListValues</c>, one per line), or an own one where allowed.</summary>
    Select = 2,
    SelectList = Select,

    Boolean = 3,

    /// <summary>Text on one line.</summary>
    TextSingleLine = 4,
}
