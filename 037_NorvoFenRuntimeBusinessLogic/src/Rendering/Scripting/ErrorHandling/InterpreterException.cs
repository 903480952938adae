namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

/// <summary>
/// An error in a script of a template while a page is rendered, with where it stands: the file,
/// the line and column (zero-based; -1 when not known) and the text of that line.
/// </summary>
[Serializable]
public class InterpreterException : Exception
{
    public InterpreterException(string message, string? sourceFilePath = null, int lineNumber = -1, int columnNumber = -1,
        string? sourceLine = null, Exception? innerException = null)
        : base(message, innerException)
    {
        SourceFilePath = sourceFilePath;
        LineNumber = lineNumber;
        ColumnNumber = columnNumber;
        SourceLine = sourceLine;
    }

    public string? SourceFilePath { get; }

    /// <summary>Zero-based; -1 when not known.</summary>
    public int LineNumber { get; }

    /// <summary>Zero-based; -1 when not known.</summary>
    public int ColumnNumber { get; }

    public string? SourceLine { get; }
}
