using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Printing;

/// <summary>
/// Prints the website into one PDF: builds the output, puts the pages' contents (with the layout's style sheets)
/// one after the other into a print page ("print.html", with cover sheet, page breaks and headline numbers as
/// asked), offers it over the program's web server (<see cref="WebsitePrintingInformation.UrlMapper"/>; the
/// pages' files are found relative to it) and has the printing program turn that address into a PDF. The printing
/// program is the first program of the "print" module's folder, started like a browser that prints headless:
/// <c>--headless --disable-gpu --no-pdf-header-footer --print-to-pdf="&lt;pdf&gt;" "&lt;url&gt;"</c>.
/// </summary>
public sealed class WebsitePrintingController
{
    private static readonly Regex BodyRegex = new(@"<body\b[^>]*>(?<body>.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex StyleRegex = new(@"<link\b[^>]*\brel\s*=\s*[""']?stylesheet[^>]*>|<style\b[^>]*>.*?</style>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex ScriptRegex = new(@"<script\b[^>]*>.*?</script>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static readonly Regex UrlAttributeRegex = new(@"\b(?<name>src|href)\s*=\s*(?<q>[""'])(?<url>[^""']*)\k<q>", RegexOptions.IgnoreCase);
    private static readonly Regex CssUrlRegex = new(@"url\(\s*(?<q>[""']?)(?<url>[^)""']*)\k<q>\s*\)", RegexOptions.IgnoreCase);

    private readonly RenderEngineContext _context;

    public WebsitePrintingController(RenderEngineContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public WebsitePrintingResult Print(WebsitePrintingInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var project = _context.WebProject ?? throw new InvalidOperationException("Es ist kein Webprojekt zum Drucken geöffnet.");
        var engineFolder = information.PrintingEngineExeFolderPath ?? throw new InvalidOperationException("Der Ordner des Druckmoduls ist nicht bekannt.");
        var mapper = information.UrlMapper ?? throw new InvalidOperationException("Der Webserver für den Druck ist nicht bekannt.");

        step(information, "Die Website wird erstellt …");
        new RenderEngine(_context).Process(new RenderEngineParameterInfo(project, new StoreInformation(OutputFlavor.Output), false)
        {
            WantProcessCopyJobs = true,
            WantProcessNonCopyJobs = true,
        });
        var outputFolder = project.SettingsOutput.GetOutputBaseFolder();

        step(information, "Die Seiten werden zusammengestellt …");
        var map = new SiteOutputMap(project);
        var head = new StringBuilder();
        var body = new StringBuilder();
        if (information.InsertCoverPage)
        {
            body.Append("<section class=\"zp-print-cover\"><h1>").Append(WebUtility.HtmlEncode(information.Title ?? string.Empty))
                .Append("</h1><p>").Append(WebUtility.HtmlEncode(information.Subtitle ?? string.Empty)).Append("</p></section>\n");
        }

        foreach (var page in information.PrintWholeWebsite ? map.Pages : map.Pages.Take(map.StartPage == null ? 0 : 1))
        {
            var relative = map.GetRelativeOutputFilePath(page);
            var file = relative == null ? null : Path.Combine(outputFolder.FullName, relative);
            if (file == null || !File.Exists(file)) continue;

            var html = File.ReadAllText(file);
            if (head.Length == 0)
            {
                foreach (Match style in StyleRegex.Matches(html)) head.Append(rebase(style.Value, relative!)).Append('\n');
            }

            var content = BodyRegex.Match(html) is { Success: true } m ? m.Groups[@"body"].Value : html;
            body.Append("<section class=\"zp-print-page\">\n").Append(rebase(ScriptRegex.Replace(content, string.Empty), relative!)).Append("\n</section>\n");
        }

        var workFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), @"zp-print-" + Guid.NewGuid().ToString("N")));
        var printFile = Path.Combine(workFolder.FullName, @"print.html");
        File.WriteAllText(printFile,
            "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>" + WebUtility.HtmlEncode(information.Title ?? string.Empty) + "</title>\n" +
            head + "<style>\n" + makePrintCss(information) + "</style>\n</head>\n<body>\n" + body + "</body>\n</html>\n", Encoding.UTF8);
        var url = mapper.MapLocalFilePathToHttpUrl(printFile, information.BaseUrl.TrimEnd('/') + @"/print.html");

        step(information, "Das PDF wird erstellt …");
        var fileName = string.Concat((string.IsNullOrWhiteSpace(information.Title) ? @"Website" : information.Title!.Trim()).Split(Path.GetInvalidFileNameChars()));
        var pdf = new FileInfo(Path.Combine(workFolder.FullName, fileName + @".pdf"));
        runEngine(information, engineFolder, url, pdf);

        pdf.Refresh();
        if (!pdf.Exists) throw new InvalidOperationException($"Das Druckmodul hat aus „{url}“ kein PDF erstellt.");
        return new WebsitePrintingResult { PdfFilePath = pdf };
    }

    private static void runEngine(WebsitePrintingInformation information, DirectoryInfo engineFolder, string url, FileInfo pdf)
    {
        var exe = engineFolder.Exists ? engineFolder.EnumerateFiles(@"*.exe").FirstOrDefault() : null;
        if (exe == null) throw new FileNotFoundException($"Im Ordner „{engineFolder.FullName}“ des Druckmoduls liegt kein Programm.");

        var startInfo = new ProcessStartInfo(exe.FullName,
            $"--headless --disable-gpu --no-pdf-header-footer \"--print-to-pdf={pdf.FullName}\" \"{url}\"")
        {
            UseShellExecute = false,
            CreateNoWindow = true,
            WorkingDirectory = engineFolder.FullName,
        };
        using var process = Process.Start(startInfo) ?? throw new InvalidOperationException($"Das Druckmodul „{exe.FullName}“ ließ sich nicht starten.");
        while (!process.WaitForExit(500))
        {
            if (information.Cancelable?.WantCancel() == true)
            {
                process.Kill();
                throw new OperationCanceledException();
            }
        }

        if (process.ExitCode != 0) throw new InvalidOperationException($"Das Druckmodul endete mit dem Code {process.ExitCode}.");
    }

    private static void step(WebsitePrintingInformation information, string text)
    {
        if (information.Cancelable?.Invoke(text) == CancelMode.Cancel) throw new OperationCanceledException();
    }

    /// <summary>Cover sheet and page breaks, and the headline numbers (CSS counters) from the chosen level on.</summary>
    private static string makePrintCss(WebsitePrintingInformation information)
    {
        var css = new StringBuilder(".zp-print-cover{text-align:center;padding-top:30%;}\n");
        if (information.InsertPageBreaks)
        {
            css.Append(".zp-print-page{break-before:page;page-break-before:always;}\n");
            if (!information.InsertCoverPage) css.Append(".zp-print-page:first-of-type{break-before:auto;page-break-before:auto;}\n");
        }

        if (information.EnumerateHeadlines)
        {
            var first = Math.Min(Math.Max(information.HeadlineStartsAtLevel, 1), 6);
            var counters = new List<string>();
            css.Append("body{counter-reset:zp-h").Append(first).Append(";}\n");
            for (var level = first; level <= 6; level++)
            {
                counters.Add($"counter(zp-h{level})");
                css.Append(".zp-print-page h").Append(level).Append("{counter-increment:zp-h").Append(level);
                if (level < 6) css.Append(";counter-reset:zp-h").Append(level + 1);
                css.Append(";}\n.zp-print-page h").Append(level).Append("::before{content:")
                    .Append(string.Join(" \".\" ", counters)).Append(" \" \";}\n");
            }
        }

        return css.ToString();
    }

    /// <summary>The relative addresses of a page's text as seen from the output's root, where the print page lies.</summary>
    private static string rebase(string html, string pageRelativePath)
    {
        var pageUri = new Uri(@"http://page/" + pageRelativePath.Replace('\\', '/'));

        string resolve(string url)
        {
            if (url.Length == 0 || url.StartsWith(@"#", StringComparison.Ordinal) || url.StartsWith(@"/", StringComparison.Ordinal) ||
                Regex.IsMatch(url, @"^[a-zA-Z][a-zA-Z0-9+.\-]*:")) return url;
            var absolute = new Uri(pageUri, url);
            return absolute.AbsolutePath.TrimStart('/') + absolute.Query + absolute.Fragment;
        }

        html = UrlAttributeRegex.Replace(html, m => $"{m.Groups[@"name"].Value}={m.Groups[@"q"].Value}{resolve(m.Groups[@"url"].Value)}{m.Groups[@"q"].Value}");
        return CssUrlRegex.Replace(html, m => $"url({m.Groups[@"q"].Value}{resolve(m.Groups[@"url"].Value)}{m.Groups[@"q"].Value})");
    }
}
