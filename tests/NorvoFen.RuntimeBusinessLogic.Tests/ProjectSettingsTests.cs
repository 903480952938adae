using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>Settings that the automation server writes into the dynamic settings, and the Active Directory import rules.</summary>
public sealed class ProjectSettingsTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void APublishingServerStoredAsXmlInTheDynamicSettingsIsTheProjectsServer()
    {
        using (var project = _fixture.Open())
        {
            var server = new WebPublishingServer(project)
            {
                WebPublishingProtocol = WebPublishingProtocolType.Sftp,
                ServerName = "ssh.example.org",
                Port = 2222,
                UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.WholeProjectFolder,
                DisableSftp4 = true,
            };
            server.SftpSshSettings.KeyFileContent = new byte[] { 1, 2, 3 };
            server.ProducerHostingSettings.DesiredSubdomain = "meine-seite";

            var document = new XmlDocument();
            var settings = document.AppendChild(document.CreateElement("settings"))!;
            var element = (XmlElement)settings.AppendChild(document.CreateElement("server"))!;
            server.Store(element);
            project.SettingsDynamic["publishingSettings"] = document.OuterXml;
            project.SettingsDynamic.Flush(false);
        }

        using (var project = _fixture.Open())
        {
            var server = project.SettingsPublishing.PublishingServer;
            Assert.Equal((WebPublishingProtocolType.Sftp, "ssh.example.org", 2222), (server.WebPublishingProtocol, server.ServerName, server.Port));
            Assert.Equal(WebPublishingProtocolUploadBlockStyle.WholeProjectFolder, server.UploadBlockStyle);
            Assert.True(server.DisableSftp4);
            Assert.Equal(new byte[] { 1, 2, 3 }, server.SftpSshSettings.KeyFileContent);
            Assert.Equal("meine-seite", server.ProducerHostingSettings.DesiredSubdomain);
        }
    }

    [Fact]
    public void AnOutputFolderInTheDynamicSettingsIsRelativeToTheWebFolder()
    {
        using (var project = _fixture.Open())
        {
            Assert.Equal(Path.Combine(_fixture.ProjectFolder.FullName, "output"), project.SettingsOutput.GetOutputBaseFolder().FullName);
            project.SettingsDynamic[WebProjectSettingsOutput.OutputSettingsKey] = "<settings outputBaseFolder=\"..\\anderswo\" />";
            project.SettingsDynamic.Flush();
        }

        using (var project = _fixture.Open())
        {
            Assert.Equal(Path.Combine(_fixture.ProjectFolder.FullName, "anderswo"), project.SettingsOutput.GetOutputBaseFolder().FullName);
            var page = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!).First();
            Assert.Equal(Path.Combine(_fixture.ProjectFolder.FullName, "anderswo", "index.html"),
                project.PageManager.GetAbsolutePageOutputFilePath(page, null, StoreInformation.All)!.FullName);
            Assert.Equal(Path.Combine(_fixture.ProjectFolder.FullName, "preview", "index.html"),
                project.CompletePaths(WebProjectSettingsOutput.LocalPreviewFilePath, page, new StoreInformation(OutputFlavor.Preview)));
        }
    }

    [Fact]
    public void AnAreaOffersOnlyTheArticleStylesTheLayoutAllowsThere()
    {
        using var project = _fixture.Open();
        var page = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!).First();

        Assert.Equal(new[] { "image", "text" }, project.PageManager.GetValidArticleStyleNames(page, "sidebar", false));
        Assert.Contains("text", project.PageManager.GetValidArticleStyleNames(page, "content", false));
    }

    [Fact]
    public void TheImportModeTakesAllTheSelectedOrAllButTheSelectedDirectoryObjects()
    {
        var selected = Guid.NewGuid();
        var other = Guid.NewGuid();
        var selection = new List<Guid> { selected };

        Assert.True(ActiveDirectoryImportConfiguration.IsTaken(ActiveDirectoryImportMode.All, selection, other));
        Assert.True(ActiveDirectoryImportConfiguration.IsTaken(ActiveDirectoryImportMode.Include, selection, selected));
        Assert.False(ActiveDirectoryImportConfiguration.IsTaken(ActiveDirectoryImportMode.Include, selection, other));
        Assert.False(ActiveDirectoryImportConfiguration.IsTaken(ActiveDirectoryImportMode.Exclude, selection, selected));
    }

    [Fact]
    public void AnImportFromADirectoryThatCannotBeReachedFailsAndChangesNoUser()
    {
        using var project = _fixture.Open();
        var configurations = project.SettingsGeneral.ActiveDirectoryImportConfigurations;
        var configuration = configurations.FactoryNewConfiguration();
        configuration.Name = "Firma";
        configuration.LdapServer = "127.0.0.1:1";
        configuration.LdapUserName = "cn=admin";
        configurations.Add(configuration);
        project.SettingsGeneral.StoreActiveDirectoryImportConfigurations();

        var users = project.UserManagementRuntime!.Users;
        var manager = new UserManager(users);
        Assert.ThrowsAny<Exception>(() => manager.ImportActiveDirectoryForConfiguration(configuration.UniqueID.ToString("D"), null));
        Assert.Empty(project.UserManager.GetAllUsers(Webbing.UserManagement.UserRetrieveActiveMode.All));
        Assert.Throws<KeyNotFoundException>(() => manager.ImportActiveDirectoryForConfiguration(Guid.NewGuid().ToString("D"), null));

        configuration.Delete();
        project.SettingsGeneral.StoreActiveDirectoryImportConfigurations();
        Assert.Empty(project.SettingsGeneral.ActiveDirectoryImportConfigurations);
    }
}
