namespace NorvoFen.Main.Preview.InternalWebServer
{
    public sealed partial class PreviewWebServer
    {
        sealed partial class PreviewWebServerModule
        {
            /// <summary>The module serves the requests of this preview server (its rewrites, pages and files).</summary>
            public PreviewWebServerModule(PreviewWebServer webServer)
            {
                _webServer = webServer;
            }
        }
    }
}
