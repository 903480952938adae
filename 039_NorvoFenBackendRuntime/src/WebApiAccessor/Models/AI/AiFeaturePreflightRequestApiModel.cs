namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// Asks whether an AI feature may start and what it is expected to cost.
    /// </summary>
    public sealed class AiFeaturePreflightRequestApiModel
    {
        public string FeatureKey { get; set; }

        public string LicenseKey { get; set; }
    }
}
