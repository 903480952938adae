namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// The generated alternative text of an image.
    /// </summary>
    public sealed class AiGenerateImageAltTextResponseApiModel : AiTokenStatusResponseApiModel
    {
        public bool IsExternalProcessing { get; set; }

        public string Language { get; set; }

        public string ProviderName { get; set; }

        public string ResultText { get; set; }

        public long UsedTokens { get; set; }

        public string[] Warnings { get; set; }
    }
}
