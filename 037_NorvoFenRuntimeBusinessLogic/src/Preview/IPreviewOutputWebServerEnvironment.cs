namespace NorvoFen.RuntimeBusinessLogic.Preview;

/// <summary>
/// The addresses under which the host's preview web servers (the internal one and Apache) serve
/// the preview and the output of the loaded project.
/// </summary>
public interface IPreviewOutputWebServerEnvironment
{
    string InternalPreviewBaseFullAbsoluteUrl { get; }

    string ExternalPreviewBaseFullAbsoluteUrl { get; }

    string ExternalPreviewBaseFullRootAbsoluteUrl { get; }

    string PreviewWebServerGetFileUrl { get; }

    string PreviewWebServerInlineEditingBaseUrl { get; }

    string ApacheInternalPreviewBaseFullAbsoluteUrl { get; }

    string ApacheExternalPreviewBaseFullAbsoluteUrl { get; }
}
