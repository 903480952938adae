namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>What a publish job does on the target.</summary>
public enum PublishFileOperationType
{
    Copy = 0,
    Delete = 1,
}
