namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Asks for one page of the stock photos that match a search text.
    /// </summary>
    public sealed class StockImagesSearchInformation
    {
        public string Query { get; set; }

        public int Page { get; set; }
    }
}
