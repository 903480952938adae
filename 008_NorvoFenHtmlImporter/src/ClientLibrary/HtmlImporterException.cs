namespace NorvoFen.HtmlImporter.ClientLibrary;

public class HtmlImporterException : Exception
{
    public int ExitCode { get; }

    public string Error { get; }

    public HtmlImporterException(int exitCode, string error)
    {
        this.ExitCode = exitCode;
        this.Error = error;
    }

    public HtmlImporterException(string message) :
        base(message)
    {
    }

    public HtmlImporterException(string message, Exception inner) :
        base(message, inner)
    {
    }

    /// <summary>
    /// Formats from ExitCode and Error, or returns the supplied message for the message-only constructors.
    /// </summary>
    public override string Message => this.Error is null ? base.Message : $"{this.ExitCode}: {this.Error}.";
}
