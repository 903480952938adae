using Microsoft.AspNetCore.Mvc;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.InternalWebServer.Controllers;

namespace NorvoFen.Main.Tests;

/// <summary>What the program's local web server and the notification page's bridge give to the pages that call them.</summary>
[Collection("MainHost")]
public sealed class LocalServerAndBridgeTests
{
    [Fact]
    public async Task The_local_web_server_serves_the_preview_images_of_the_project_templates_and_no_other_file()
    {
        var template = MainHost.Instance.FolderStorageManager.GlobalProjectTemplatesFolder.CreateSubdirectory(Guid.NewGuid().ToString("N"));
        var other = Directory.CreateTempSubdirectory();
        try
        {
            var preview = Path.Combine(template.CreateSubdirectory("infos").FullName, "preview.png");
            var notes = Path.Combine(other.FullName, "notes.txt");
            File.WriteAllText(preview, "preview");
            File.WriteAllText(notes, "notes");

            Assert.IsType<PhysicalFileResult>(await new FilesController().GetFile(preview));
            Assert.IsType<NotFoundObjectResult>(await new FilesController().GetFile(notes));
        }
        finally
        {
            template.Delete(true);
            other.Delete(true);
        }
    }
}
