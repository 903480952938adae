namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts
{
    /// <summary>
    /// The web font catalogue as JSON text.
    /// </summary>
    public sealed class WebFontsJsonResponseApiModel
    {
        public string Content { get; set; }
    }
}
