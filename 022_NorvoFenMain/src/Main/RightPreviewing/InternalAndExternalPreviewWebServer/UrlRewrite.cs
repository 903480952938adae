/*
 * Callback that may replace an absolute URL in place through its ref parameter.
 */
namespace NorvoFen.Main.Main.RightPreviewing.InternalAndExternalPreviewWebServer {

	public delegate void UrlRewrite(ref string urlAbsolute);

}
