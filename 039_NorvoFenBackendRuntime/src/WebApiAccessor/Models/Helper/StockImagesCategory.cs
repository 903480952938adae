namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// A category of the stock image library.
    /// </summary>
    public sealed class StockImagesCategory
    {
        public int ID { get; set; }

        public int ImageCount { get; set; }

        public string Name { get; set; }
    }
}
