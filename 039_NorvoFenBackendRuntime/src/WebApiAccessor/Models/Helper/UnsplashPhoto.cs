namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// A photo found on Unsplash.
    /// </summary>
    public sealed class UnsplashPhoto
    {
        public string AltDescription { get; set; }

        public string Description { get; set; }

        public string Id { get; set; }

        public UnsplashLinks Links { get; set; }

        public UnsplashUrls Urls { get; set; }

        public UnsplashUser User { get; set; }
    }
}
