/*
 * Script error that carries position and source details copied from engine runtime exceptions.
 */
using System;

namespace NorvoFen.JavaScriptEngineRunner;
/// <summary>
/// Encapsulates exceptions that occurred while running a JS-SDK script.
/// </summary>
[Serializable]
public sealed class JsRunnerException: Exception
{
    public JsRunnerException(string message)
        : base(message)
    {
    }

    public JsRunnerException(string message, Exception inner)
        : base(message, inner)
    {

    }

    public string? Description { get; set; }

    /// <summary>
    /// Zero when the fallback path built the exception from a non-runtime error.
    /// </summary>
    public int LineNumber { get; set; }

    public int ColumnNumber { get; set; }

    public string? SourceLine { get; set; }

    /// <summary>
    /// Filled from the engine exception's Source.
    /// </summary>
    public string? FullSourceCode { get; set; }

    public bool WasCanceled { get; set; }
}
