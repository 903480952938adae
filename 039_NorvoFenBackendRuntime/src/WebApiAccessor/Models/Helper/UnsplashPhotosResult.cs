namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// One page of Unsplash photos.
    /// </summary>
    public sealed class UnsplashPhotosResult
    {
        public UnsplashPhoto[] Photos { get; set; }

        public int Total { get; set; }

        public int TotalPages { get; set; }
    }
}
