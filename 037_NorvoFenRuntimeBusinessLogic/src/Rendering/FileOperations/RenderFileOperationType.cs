namespace NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;

/// <summary>What a pending render job does to the output.</summary>
public enum RenderFileOperationType
{
    /// <summary>Render a page into its file (RelativePath1).</summary>
    RenderPage,

    /// <summary>Remove a file of a page that is gone or renamed (RelativePath1).</summary>
    DeleteFile,

    /// <summary>Copy a file of the layout (AbsolutePath1) into the output (RelativePath2, AbsolutePath2).</summary>
    CopyFile,
}
