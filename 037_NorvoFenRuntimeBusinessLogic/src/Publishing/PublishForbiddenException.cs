namespace NorvoFen.RuntimeBusinessLogic.Publishing;

public sealed class PublishForbiddenException : Exception
{
    public PublishForbiddenException(string message, string? additionalJson) : base(message)
    {
        AdditionalJson = additionalJson;
    }

    /// <summary>The dialog data the backend sent when it disabled the publishing; null for none.</summary>
    public string? AdditionalJson { get; }
}
