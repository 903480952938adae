namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// A photo of the stock image library.
    /// </summary>
    public sealed class StockImagesPhoto
    {
        public int ID { get; set; }

        public string ImageDownloadUrl { get; set; }

        public string ImageThumbnailUrl { get; set; }

        public string Name { get; set; }
    }
}
