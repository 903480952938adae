/*
 * Per-exchange state: whether the controls were already initialized, and the host holding values.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public class ExchangeContext
{
    public bool ControlsInitialized { get; set; }

    public IDataExchangeHost Host { get; set; }
}
