/*
 * Immutable record of one exchange's direction, article-style-only flag and validation flag, all
 * set in the constructor.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

internal class PostponedDataExchangeInfo
{
    public PostponedDataExchangeInfo(DataExchangeDirection exchangeDirection, bool onlyArticleStyle, bool wantValidate)
    {
        ExchangeDirection = exchangeDirection;
        OnlyArticleStyle = onlyArticleStyle;
        WantValidate = wantValidate;
    }

    public DataExchangeDirection ExchangeDirection { get; }
    public bool OnlyArticleStyle { get; }
    public bool WantValidate { get; }
}
