namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Asks for the categories of the stock image library.
    /// </summary>
    public sealed class StockImagesCategoriesInformation
    {
    }
}
