/*
 * Preview web server handler whose CheckWantProcess returns a bool decision about processing a
 * request, given the absolute URL, request and response.
 */
using HttpServer;

namespace NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer {

	public interface IPreviewWebServerUrlHandler {
		bool CheckWantProcess(string urlAbsolute, IHttpRequest request, IHttpResponse response);
	}

}
