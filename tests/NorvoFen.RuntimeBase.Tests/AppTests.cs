using System.Linq;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.App.CommandLineClientSettings;

public class AppTests
{
    [Fact]
    public void CommandLineGivesCommandsInOrderValuesAndTheProject()
    {
        var info = new ProducerCommandLineInfo(new[]
        {
            "-rebuild", "-command", "upgrade-project", "-dbversion=5", "-uitest", "/tmp/Websites/Example", "-publish",
        });

        Assert.Equal(
            new[] { CommandLineCommands.Rebuild, CommandLineCommands.ExecuteCommand, CommandLineCommands.Publish },
            info.CommandsToPerform.ToArray());
        Assert.Equal("upgrade-project", info.CommandToExecute);
        Assert.Equal("5", info.GetValue("DBVersion", null));
        Assert.True(info.WantUiTestMode);
        Assert.False(info.QuitAfterCommands);
        Assert.Equal("/tmp/Websites/Example", info.WebFileOrFolderPath);
        Assert.Null(info.GetValue("newstestfile", null));

        string value = "unchanged";
        Assert.False(info.TryGetValue("branch", ref value));
        Assert.Equal("unchanged", value);
    }

    [Fact]
    public void ClientSettingsAreReadFromTheirOptionsOnly()
    {
        var settings = new CommandLineClientSettingsController(new[]
        {
            "-clientsetting", "ProxyServer=proxy.local:8080", "-clientsetting:Language=de", "-clientsetting:Language=en",
            "-build", "Key=NotASetting", "-clientsetting", "NoValueSeparator",
        });

        Assert.True(settings.GetValue("proxyserver", out var proxy));
        Assert.Equal("proxy.local:8080", proxy);
        Assert.True(settings.GetValue("Language", out var language));
        Assert.Equal("en", language);
        Assert.False(settings.GetValue("Key", out var none));
        Assert.Null(none);
        Assert.False(settings.GetValue("NoValueSeparator", out _));
    }

    [Fact]
    public void ALinkOnTheCommandLineIsNoProjectAndIsHandledOnce()
    {
        var info = new ProducerCommandLineInfo(new[] { "norvofen://enterlicensenumber/AB%2012", "/tmp/Websites/Example" });

        Assert.Equal("/tmp/Websites/Example", info.WebFileOrFolderPath);
        var link = info.GetObjectViaUrlInfo();
        Assert.Equal("enterlicensenumber", link.GetPart(0, null));
        Assert.Equal("AB 12", link.GetPart(1, null));
        Assert.Null(link.GetPart(2, null));

        info.ClearUrl();
        Assert.Null(info.GetObjectViaUrlInfo().GetPart(0, null));
    }
}
