namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// The answer to a test prompt.
    /// </summary>
    public sealed class AiRunTestPromptResponseApiModel : AiTokenStatusResponseApiModel
    {
        public bool IsExternalProcessing { get; set; }

        public string ProviderName { get; set; }

        public string ResultText { get; set; }

        public long UsedTokens { get; set; }
    }
}
