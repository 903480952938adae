using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NorvoFen.ScreenShotter.ClientLibrary.Tests;

public class ScreenShotManagerTests
{
    private static readonly string ExecutableFolderPath = System.AppDomain.CurrentDomain.BaseDirectory;

    [Fact]
    public void GenerateScreenShot_of_served_page_writes_png_of_page()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        new Thread(() =>
        {
            var page = Encoding.UTF8.GetBytes("<html><body style='margin:0;background:#2050d0'><div style='width:200px;height:100px;background:#f0c000'></div></body></html>");
            while (server.IsListening)
            {
                try
                {
                    var context = server.GetContext();
                    context.Response.ContentType = "text/html";
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                }
                catch (HttpListenerException) { break; }
                catch (System.ObjectDisposedException) { break; }
            }
        }) { IsBackground = true }.Start();

        var result = ScreenShotManager.GenerateScreenShot(new ScreenShotInformation
        {
            Url = $"http://127.0.0.1:{port}/",
            Width = 640,
            Height = 480,
            SleepSeconds = 0,
            ExternalProcessMaxWaitMilliseconds = 60000,
            ExecutableFolderPath = ExecutableFolderPath,
        }, null);

        try
        {
            using var image = new Bitmap(result.TemporaryImageFilePath);
            Assert.Equal(new Size(640, 480), image.Size);
            Assert.Equal(Color.FromArgb(0xf0, 0xc0, 0x00).ToArgb(), image.GetPixel(10, 10).ToArgb());
            Assert.Equal(Color.FromArgb(0x20, 0x50, 0xd0).ToArgb(), image.GetPixel(400, 300).ToArgb());
        }
        finally
        {
            File.Delete(result.TemporaryImageFilePath);
        }
    }

    [Fact]
    public void GenerateScreenShot_of_unreachable_page_writes_png_of_error_page()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var result = ScreenShotManager.GenerateScreenShot(new ScreenShotInformation
        {
            Url = $"http://127.0.0.1:{port}/",
            Width = 320,
            Height = 240,
            SleepSeconds = 0,
            ExternalProcessMaxWaitMilliseconds = 60000,
            ExecutableFolderPath = ExecutableFolderPath,
        }, null);

        try
        {
            using var image = new Bitmap(result.TemporaryImageFilePath);
            Assert.Equal(new Size(320, 240), image.Size);
        }
        finally
        {
            File.Delete(result.TemporaryImageFilePath);
        }
    }

    [Fact]
    public void GenerateScreenShot_without_executable_throws()
    {
        var info = new ScreenShotInformation { Url = "http://127.0.0.1/", ExecutableFolderPath = Path.GetTempPath() };

        var exception = Assert.Throws<System.Exception>(() => ScreenShotManager.GenerateScreenShot(info, null));

        Assert.Equal(Path.Combine(Path.GetTempPath(), "zpss.exe"), exception.Data["File path"]);
    }

    [Fact]
    public void GenerateScreenShot_throws_with_exit_code_and_log_when_capture_fails()
    {
        var info = new ScreenShotInformation { Url = "no url", Width = 200, Height = 100, SleepSeconds = 0, ExecutableFolderPath = ExecutableFolderPath };

        var exception = Assert.Throws<ScreenShotException>(() => ScreenShotManager.GenerateScreenShot(info, null));

        // -1 from zpss; Unix hands it on as 255.
        Assert.NotEqual(0, exception.ExitCode);
        Assert.Contains("doRun", (string)exception.Data["Log"]);
    }
}
