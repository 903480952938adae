using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class PublishingSettingsTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void ThePublishingServerIsKeptWithTheProject()
    {
        using (var project = _fixture.Open())
        {
            Assert.True(project.SettingsPublishing.PublishingServer.IsEmpty);
            var server = project.SettingsPublishing.PublishingServer;
            server.WebPublishingProtocol = WebPublishingProtocolType.FTPS;
            server.ServerName = "ftp.example.org";
            server.Port = 2121;
            server.UserName = "web";
            server.ServerFolder = "/htdocs";
            server.TlsSettings.IgnoreCertificateErrors = true;
            project.SettingsPublishing.DidEverShowPublishDialogSuccessfully = true;
            project.SettingsPublishing.Store();
        }

        using var again = _fixture.Open(Webbing.Projects.ReadOnlyMode.ReadOnly);
        var stored = again.SettingsPublishing.PublishingServer;
        Assert.Equal(WebPublishingProtocolType.Ftps, stored.WebPublishingProtocol);
        Assert.Equal("web@ftp.example.org:2121/htdocs", stored.ToString().Substring("Ftps: ".Length));
        Assert.True(stored.TlsSettings.IgnoreCertificateErrors);
        Assert.True(stored.RequiresServerName);
        Assert.True(again.SettingsPublishing.DidEverShowPublishDialogSuccessfully);
        Assert.Throws<InvalidOperationException>(() => again.SettingsPublishing.Store());
    }
}
