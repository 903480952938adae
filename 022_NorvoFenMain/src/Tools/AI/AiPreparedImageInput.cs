/*
 * Carries an image ready for an AI request: where it came from, its original type and size, and
 * the re-encoded type, size, byte count and Base64 data produced by AiImagePreparationHelper,
 * together with any warnings from that step.
 */
namespace NorvoFen.Main.Tools.AI
{
    internal sealed class AiPreparedImageInput
    {
        public string SourceFilePath { get; init; } = string.Empty;
        public string OriginalFileName { get; init; } = string.Empty;
        public string OriginalMimeType { get; init; } = string.Empty;

        public int OriginalWidth { get; init; }
        public int OriginalHeight { get; init; }

        public string PreparedMimeType { get; init; } = string.Empty;
        public int PreparedWidth { get; init; }
        public int PreparedHeight { get; init; }
        public int PreparedBytes { get; init; }

        public string ImageDataBase64 { get; init; } = string.Empty;

        /// <summary>
        /// Builds a data URL such as data:image/jpeg;base64,… for previews; it is empty when either
        /// the data or the MIME type is blank.
        /// </summary>
        public string PreviewDataUrl =>
            string.IsNullOrWhiteSpace(ImageDataBase64) || string.IsNullOrWhiteSpace(PreparedMimeType)
                ? string.Empty
                : $"data:{PreparedMimeType};base64,{ImageDataBase64}";

        public IReadOnlyList<string> Warnings { get; init; } = Array.Empty<string>();
    }
}
