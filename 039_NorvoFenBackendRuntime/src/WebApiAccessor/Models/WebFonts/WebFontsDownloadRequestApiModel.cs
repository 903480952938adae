namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts
{
    /// <summary>
    /// Asks the backend to fetch one web font file.
    /// </summary>
    public sealed class WebFontsDownloadRequestApiModel
    {
        public string Url { get; set; }

        public string UserAgent { get; set; }
    }
}
