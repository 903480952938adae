namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// Asks for an alternative text of an image, sent prepared (scaled) as Base64.
    /// </summary>
    public sealed class AiGenerateImageAltTextRequestApiModel
    {
        public string DescriptionContext { get; set; }

        public string ExistingAltText { get; set; }

        public string ImageDataBase64 { get; set; }

        public string Language { get; set; }

        public string LicenseKey { get; set; }

        public string OriginalFileName { get; set; }

        public int OriginalHeight { get; set; }

        public string OriginalMimeType { get; set; }

        public int OriginalWidth { get; set; }

        public int PreparedBytes { get; set; }

        public int PreparedHeight { get; set; }

        public string PreparedMimeType { get; set; }

        public int PreparedWidth { get; set; }
    }
}
