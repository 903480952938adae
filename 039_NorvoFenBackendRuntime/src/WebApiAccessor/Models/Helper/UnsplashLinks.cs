namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// The links of an Unsplash photo.
    /// </summary>
    public sealed class UnsplashLinks
    {
        public string DownloadLocation { get; set; }
    }
}
