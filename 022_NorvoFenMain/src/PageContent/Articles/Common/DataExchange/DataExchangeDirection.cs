namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

/// <summary>
/// FromControlToItem writes control values into the item.
/// </summary>
public enum DataExchangeDirection
{
    /// <summary>
    /// a - b: a = b
    /// </summary>
    FromControlToItem,
    /// <summary>
    /// a - b: b = a
    /// </summary>
    ToControlFromItem,
}
