using NorvoFen.HtmlSpider.ClientLibrary;

namespace NorvoFen.HtmlSpider.Tests;

/// <summary>
/// HtmlSpiderManager.Process starts the spider tool and answers its IPC messages.
/// </summary>
public sealed class HtmlSpiderManagerTests
{
    [Fact]
    public void SpiderRunsTheToolAndReturnsTheDestinationFolder()
    {
        using var tool = new FakeTool("obrizo.exe", """
            grep -q '^downloadurl=http://127.0.0.1/site$' "$1" || exit 5
            send $'messagetype=ping\npage=index.html\n' >/dev/null
            send $'messagetype=cmsTypeDetected\ncmstype=WordPress\n'
            """);
        string? page = null, cms = null;

        var result = HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
        {
            ExecutableFolderPath = tool.Folder,
            DownloadUrl = "http://127.0.0.1/site",
            LogFolderLocation = "/tmp",
            DestinationFolderPath = "/tmp/spidered",
            ProgressAction = values => page = values["page"],
            NotifyAboutCmsTypeDetected = async type => { await Task.Yield(); cms = type; return true; },
        });

        Assert.False(result.Aborted);
        Assert.Equal("/tmp/spidered", result.BaseFolderPath);
        Assert.Equal("index.html", page);
        Assert.Equal("WordPress", cms);
    }

    [Fact]
    public void DecliningTheCmsTypeAsksToolToExit()
    {
        using var tool = new FakeTool("obrizo.exe", """
            send $'messagetype=cmsTypeDetected\ncmstype=Joomla\n'
            echo "stopped" >&2
            exit 1
            """);

        var ex = Assert.Throws<HtmlSpiderException>(() => HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
        {
            ExecutableFolderPath = tool.Folder,
            NotifyAboutCmsTypeDetected = _ => Task.FromResult(false),
        }));

        Assert.Equal("exit=True", ex.Data["output"]);
    }
}
