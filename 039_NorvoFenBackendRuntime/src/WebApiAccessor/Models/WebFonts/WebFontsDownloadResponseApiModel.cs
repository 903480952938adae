namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts
{
    /// <summary>
    /// The fetched web font file.
    /// </summary>
    public sealed class WebFontsDownloadResponseApiModel
    {
        public byte[] Content { get; set; }
    }
}
