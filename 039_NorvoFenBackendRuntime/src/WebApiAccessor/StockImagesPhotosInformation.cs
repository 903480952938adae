namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Asks for one page of the photos of a stock image category.
    /// </summary>
    public sealed class StockImagesPhotosInformation
    {
        public int CategoryId { get; set; }

        public int Page { get; set; }
    }
}
