using NorvoFen.RuntimeBase.App;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Printing;

/// <summary>What <see cref="WebsitePrintingController"/> prints into a PDF, and with which printing program.</summary>
public sealed class WebsitePrintingInformation
{
    /// <summary>All pages of the website (the only mode the wizard offers).</summary>
    public bool PrintWholeWebsite { get; set; }

    /// <summary>Each page starts on a new sheet.</summary>
    public bool InsertPageBreaks { get; set; }

    /// <summary>The headlines get numbers (1, 1.1, …) from <see cref="HeadlineStartsAtLevel"/> on.</summary>
    public bool EnumerateHeadlines { get; set; }

    /// <summary>The headline level (1 for h1) that numbering starts at.</summary>
    public int HeadlineStartsAtLevel { get; set; } = 1;

    public string? Title { get; set; }

    public string? Subtitle { get; set; }

    /// <summary>A first sheet with <see cref="Title"/> and <see cref="Subtitle"/>.</summary>
    public bool InsertCoverPage { get; set; }

    public LoggingInfos? LoggingInfos { get; set; }

    /// <summary>The folder of the printing program (the downloaded "print" module).</summary>
    public DirectoryInfo? PrintingEngineExeFolderPath { get; set; }

    /// <summary>Asked with each step's text; a cancel stops the printing.</summary>
    public Cancelable? Cancelable { get; set; }

    /// <summary>The web server's path the print page is offered under (e.g. "/preview/").</summary>
    public string BaseUrl { get; set; } = @"/preview/";

    public ILocalFilePathToHttpUrlMapper? UrlMapper { get; set; }
}
