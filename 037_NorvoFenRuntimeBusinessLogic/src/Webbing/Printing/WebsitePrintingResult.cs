namespace NorvoFen.RuntimeBusinessLogic.Webbing.Printing;

/// <summary>What <see cref="WebsitePrintingController.Print"/> made.</summary>
public sealed class WebsitePrintingResult
{
    public FileInfo? PdfFilePath { get; set; }
}
