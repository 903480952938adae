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
    /// Always formats from ExitCode and Error, even for the message-only constructors.
    /// </summary>
    public override string Message => $"{this.ExitCode}: {this.Error}.";
}
