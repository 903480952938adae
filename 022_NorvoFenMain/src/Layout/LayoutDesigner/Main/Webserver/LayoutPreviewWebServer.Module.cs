namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver;

public sealed partial class LayoutPreviewWebServer
{
    private sealed partial class LayoutPreviewWebServerModule
    {
        /// <summary>The module answers for the server that made it (its previews and instance name).</summary>
        public LayoutPreviewWebServerModule(LayoutPreviewWebServer server)
        {
            _server = server;
        }
    }
}
