namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper
{
    /// <summary>
    /// What the online image library allows a licence.
    /// </summary>
    public sealed class OnlineImagePingResponseApiModel
    {
        public bool AllowMultiSelect { get; set; }

        public bool CanDownloadImages { get; set; }

        public bool CanDownloadUnsplashImages { get; set; }

        public int MinimumCharactersForSearch { get; set; }

        public string UnsplashAccessKey { get; set; }
    }
}
