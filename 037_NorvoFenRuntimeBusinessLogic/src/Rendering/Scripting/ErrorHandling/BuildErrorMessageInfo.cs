namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

/// <summary>A build's error as the error dialog shows it: the message, and the file and line of a script error.</summary>
public sealed class BuildErrorMessageInfo
{
    public Exception? Exception { get; set; }

    /// <summary>The file the error is in (a script's); null when none is known.</summary>
    public string? GetSourceFilePath() => Exception.GetInterpreterException()?.SourceFilePath;

    /// <summary>The message; for a script error with its file, line (1-based) and the line's text.</summary>
    public string? GetPrintableMessage()
    {
        var interpreter = Exception.GetInterpreterException();
        if (interpreter == null) return Exception?.Message;
        var text = interpreter.Message;
        if (interpreter.SourceFilePath != null)
            text += Environment.NewLine + Environment.NewLine + $"Datei: {interpreter.SourceFilePath}";
        if (interpreter.LineNumber >= 0)
            text += Environment.NewLine + $"Zeile {interpreter.LineNumber + 1}, Spalte {interpreter.ColumnNumber + 1}";
        if (!string.IsNullOrWhiteSpace(interpreter.SourceLine))
            text += Environment.NewLine + interpreter.SourceLine!.Trim();
        return text;
    }
}

public static partial class BuildErrorMessageInfoHelper
{
    public static BuildErrorMessageInfo MakeErrorMessageInfo(Exception? error) => new() { Exception = error };

    /// <summary>The target refused the upload because its space is used up (its reply names the quota as exceeded).</summary>
    public static bool IsQuotaException(Exception? error)
    {
        for (var x = error; x != null; x = x.InnerException)
        {
            if (x.Message.IndexOf(@"quota", StringComparison.OrdinalIgnoreCase) >= 0 &&
                x.Message.IndexOf(@"exceed", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
        }

        return false;
    }
}
