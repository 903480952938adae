/*
 * Settable bag holding a mail subject, receivers, a file name and path, and a flag to start
 * profiling after upload.
 */
namespace NorvoFen.Main.ErrorHandling;

#pragma warning disable IDE1006 // Naming Styles

public sealed class SendInfo
{
	public string? EMailSubject { get; set; }
	public string[]? EMailReceiverAddresses { get; set; }
	public string? FileName { get; set; }
	public string? FilePath { get; set; }
	public bool MustStartProfilingAfterUpload { get; set; }
}

#pragma warning restore IDE1006 // Naming Styles
