namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// The categories of the stock image library.
    /// </summary>
    public sealed class StockImagesCategoriesResult
    {
        public StockImagesCategory[] Categories { get; set; }
    }
}
