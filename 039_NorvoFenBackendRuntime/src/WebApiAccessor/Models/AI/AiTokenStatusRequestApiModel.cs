namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// Asks for the AI token balance of a licence.
    /// </summary>
    public sealed class AiTokenStatusRequestApiModel
    {
        public string LicenseKey { get; set; }
    }
}
