using NorvoFen.HtmlImporter.ClientLibrary;

namespace NorvoFen.HtmlImporter.Tests;

/// <summary>
/// HtmlImporterManager.Process starts the importer tool and answers its IPC messages.
/// </summary>
public sealed class HtmlImporterManagerTests
{
    [Fact]
    public void ImportRunsTheToolAndDeliversItsMessages()
    {
        using var tool = new FakeTool("zetahtmlimporter.exe", """
            send $'messagetype=ping\nstep=parsing\n' >/dev/null
            send $'messagetype=needdownload\ndlneeddownloadurl=http://127.0.0.1/a.css\ndldestinationfolderpath=/tmp/site\n' >/dev/null
            send $'messagetype=finishedimporting\nimportresult=7B2261223A317D\n' >/dev/null
            echo 1.0
            """);
        string? json = null, step = null, download = null;

        HtmlImporterManager.Process(new HtmlImporterProcessInformation
        {
            ExecutableFolderPath = tool.Folder,
            SourceFolderPath = "/tmp/source",
            LogFolderLocation = "/tmp",
            ProgressAction = values => step = values["step"],
            NeedDownload = (url, folder) => download = url + " -> " + folder,
            FinishedImporting = text => json = text,
        });

        Assert.Equal("parsing", step);
        Assert.Equal("http://127.0.0.1/a.css -> /tmp/site", download);
        Assert.Equal("{\"a\":1}", json);
    }

    [Fact]
    public void UnknownMessageAsksToolToExitAndToolFailureThrows()
    {
        using var tool = new FakeTool("zetahtmlimporter.exe", """
            send $'messagetype=whatever\n'
            echo "import failed" >&2
            exit 3
            """);
        Exception? notified = null;

        var ex = Assert.Throws<HtmlImporterException>(() => HtmlImporterManager.Process(new HtmlImporterProcessInformation
        {
            ExecutableFolderPath = tool.Folder,
            SourceFolderPath = "/tmp/source",
            LogFolderLocation = "/tmp",
            NotifyAboutException = e => notified = e,
        }));

        Assert.Equal(3, ex.ExitCode);
        Assert.Equal("import failed", ex.Error);
        Assert.Equal("exit=True", ex.Data["output"]);
        Assert.Contains("whatever", notified!.Message);
    }
}
