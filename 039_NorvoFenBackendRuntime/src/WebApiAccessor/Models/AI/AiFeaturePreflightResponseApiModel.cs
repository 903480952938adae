namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// Whether an AI feature may start, and its estimated cost.
    /// </summary>
    public sealed class AiFeaturePreflightResponseApiModel : AiTokenStatusResponseApiModel
    {
        public bool CanStartFeature { get; set; }

        public int EstimatePercentile { get; set; }

        public long EstimatedTokens { get; set; }

        public string EstimateSource { get; set; }

        public string FeatureKey { get; set; }

        public long MinimumStartTokens { get; set; }

        public string PreflightPolicy { get; set; }

        public string RequestType { get; set; }

        public int SampleCount { get; set; }

        public string ScenarioId { get; set; }

        public bool ShouldWarn { get; set; }

        public int StatisticsWindowDays { get; set; }

        public string WarningMessage { get; set; }
    }
}
