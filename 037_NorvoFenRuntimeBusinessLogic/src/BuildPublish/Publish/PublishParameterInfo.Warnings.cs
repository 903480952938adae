namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;

public sealed partial class PublishParameterInfo
{
    /// <summary>A publish that only gave warnings counts as failed.</summary>
    public bool TreatWarningsAsErrors { get; set; }
}
