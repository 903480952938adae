using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.InternalWebServer.Controllers;
using NorvoFen.Main.WebNotifications;

namespace NorvoFen.Main.Tests;

/// <summary>What the program's local web server and the notification page's bridge give to the pages that call them.</summary>
[Collection("MainHost")]
public sealed class LocalServerAndBridgeTests
{
    [Fact]
    public async Task TheLocalWebServerServesThePreviewImagesOfTheProjectTemplatesAndNoOtherFile()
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

    [Fact]
    public async Task TheLocalWebServerLetsOnlyTheProgramsOwnPagesReadItsAnswers()
    {
        Assert.Null(await allowedOrigin("https://example.org"));
        Assert.Equal("https://0.0.0.1", await allowedOrigin("https://0.0.0.1"));
    }

    private static async Task<string?> allowedOrigin(string origin)
    {
        var response = new StartingResponseFeature();
        var context = new DefaultHttpContext();
        context.Features.Set<IHttpResponseFeature>(response);
        context.Request.Headers.Origin = origin;
        await new CustomCorsMiddleware(_ => Task.CompletedTask).InvokeAsync(context);
        await response.Start();
        return context.Response.Headers.AccessControlAllowOrigin.FirstOrDefault();
    }

    /// <summary>Runs the callbacks the server runs just before it sends the headers.</summary>
    private sealed class StartingResponseFeature : HttpResponseFeature
    {
        private readonly List<Func<Task>> _starting = new();

        public override void OnStarting(Func<object, Task> callback, object state) => _starting.Add(() => callback(state));

        public async Task Start()
        {
            foreach (var callback in _starting) await callback();
        }
    }

    [Fact]
    public async Task TheNotificationPageOpensNoLocalProgram()
    {
        var folder = Directory.CreateTempSubdirectory();
        try
        {
            var program = Path.Combine(folder.FullName, "program.sh");
            File.WriteAllText(program, "#!/bin/sh\ntouch \"$0.ran\"\n");
            File.SetUnixFileMode(program, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            new WebNotificationWebBrowserForm.ScriptTarget(null!).OpenUrl(program);

            for (var i = 0; i < 20 && !File.Exists(program + ".ran"); i++) await Task.Delay(100);
            Assert.False(File.Exists(program + ".ran"));
        }
        finally
        {
            folder.Delete(true);
        }
    }
}
