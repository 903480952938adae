/*
 * Result object returned by each field exchange; instances carry no data.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public class ExchangeResult
{
    public ExchangeResult()
    {
    }
}
