using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuickUploader.RuntimeWebApiModels;
using QuickUploader.WebApiAccessor.Models;
using UploadPasswordMode = QuickUploader.WebApiAccessor.Models.UploadPasswordMode;

namespace QuickUploader.WebApiAccessor.Tests;

public class HighLevelManagerTests
{
    [Fact]
    public async Task UploadFilesOrFolders_sends_the_file_in_chunks_that_add_up_to_it()
    {
        var data = new byte[Definitions.ChunkSizeRestApiBytes * 2 + 1000];
        new Random(7).NextBytes(data);
        var filePath = Path.Combine(Path.GetTempPath(), $"hlm-test-{Guid.NewGuid():N}.bin");
        File.WriteAllBytes(filePath, data);
        var received = new List<UploadRequestApiModel>();
        var listener = startServer(received, out var baseUrl);
        var percentages = new List<int>();

        try
        {
            var result = await new HighLevelManager(new ServerInformation { BaseUrl = baseUrl, ApiKey = "key-1" }).UploadFilesOrFolders(
                new[] { filePath }, new string[0], "Bericht", "Anmerkungen", new[] { "support@127.0.0.1" }, "de",
                new PasswordHandling { Use = true, Password = "geheim", PasswordMode = UploadPasswordMode.Fixed },
                true, pi => { percentages.Add(pi.ProgressPercentage); return Task.CompletedTask; }, zipFileName: "Daten.bin");

            Assert.Equal(new[] { 0, 1, 2 }, received.Select(r => r.ChunkIndex));
            Assert.Equal(data, received.SelectMany(r => Convert.FromBase64String(r.ChunkData)).ToArray());
            Assert.All(received, r => Assert.Equal("Daten.bin", r.FileName));
            Assert.Equal(QuickUploader.RuntimeWebApiModels.UploadPasswordMode.DoNotSend, received[0].PasswordMode);
            Assert.Equal("geheim", received[0].Password);
            Assert.Equal(100, percentages.Last());
            Assert.Equal("http://127.0.0.1/d/1", result.Url);
        }
        finally
        {
            listener.Close();
            File.Delete(filePath);
        }
    }

    /// <summary>Answers each chunk; the chunk that completes the file size gets IsFinished.</summary>
    private static HttpListener startServer(List<UploadRequestApiModel> received, out string baseUrl)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        baseUrl = $"http://127.0.0.1:{port}";
        var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl + "/");
        listener.Start();

        _ = Task.Run(async () =>
        {
            long receivedBytes = 0;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = await reader.ReadToEndAsync();
                var request = JsonConvert.DeserializeObject<UploadRequestApiModel>(body)!;
                lock (received) received.Add(request);
                receivedBytes += Convert.FromBase64String(request.ChunkData).Length;

                var answer = JsonConvert.SerializeObject(new UploadResponseApiModel
                {
                    Id = request.Id, ReceivedChunkIndex = request.ChunkIndex, IsFinished = receivedBytes >= request.FileSize,
                    Url = receivedBytes >= request.FileSize ? "http://127.0.0.1/d/1" : null
                });
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = context.Request.Url!.AbsolutePath == "/v1.0/upload" ? 200 : 404;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });

        return listener;
    }
}
