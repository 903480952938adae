namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// Runs a test prompt on the AI tokens of a licence.
    /// </summary>
    public sealed class AiRunTestPromptRequestApiModel
    {
        public string LicenseKey { get; set; }

        public string Prompt { get; set; }
    }
}
