// Stand-in for the WebView2 enums (Microsoft.Web.WebView2.Core), with the values the callers use.

namespace Microsoft.Web.WebView2.Core;

public enum CoreWebView2BoundsMode
{
    UseRawPixels,
    UseRasterizationScale
}

public enum CoreWebView2CapturePreviewImageFormat
{
    Png,
    Jpeg
}

public enum CoreWebView2WebErrorStatus
{
    Unknown,
    CertificateCommonNameIsIncorrect,
    CertificateExpired,
    ClientCertificateContainsErrors,
    CertificateRevoked,
    CertificateIsInvalid,
    ServerUnreachable,
    Timeout,
    ErrorHttpInvalidServerResponse,
    ConnectionAborted,
    ConnectionReset,
    Disconnected,
    CannotConnect,
    HostNameNotResolved,
    OperationCanceled,
    RedirectFailed,
    UnexpectedError
}
