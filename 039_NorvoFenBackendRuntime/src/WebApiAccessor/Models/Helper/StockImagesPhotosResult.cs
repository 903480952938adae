namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// One page of stock photos.
    /// </summary>
    public sealed class StockImagesPhotosResult
    {
        public StockImagesPhoto[] Photos { get; set; }

        public int TotalPages { get; set; }
    }
}
