namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// The addresses of an Unsplash photo's image.
    /// </summary>
    public sealed class UnsplashUrls
    {
        public string Full { get; set; }

        public string Raw { get; set; }
    }
}
