namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

public partial class RenderFileOperationJobInfo
{
    private static long _lastTemporaryID;

    /// <summary>A job whose ID is only a key of this session (negative): a copy job, or one given <see cref="GenerateTemporaryID"/>.</summary>
    public bool IsEmpty => ID < 0;

    /// <summary>Gives the job a new negative key, unique in this session, so that it stands beside another job of the same key.</summary>
    public void GenerateTemporaryID()
    {
        ID = long.MinValue / 2 - Interlocked.Increment(ref _lastTemporaryID);
    }
}
