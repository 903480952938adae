namespace NorvoFen.RuntimeBusinessLogic.Preview;

/// <summary>The addresses of the program's preview web servers, under which a preview build is shown.</summary>
public interface IPreviewOutputWebServerEnvironment
{
    string InternalPreviewBaseFullAbsoluteUrl { get; }

    string ExternalPreviewBaseFullAbsoluteUrl { get; }

    string ExternalPreviewBaseFullRootAbsoluteUrl { get; }

    string ApacheInternalPreviewBaseFullAbsoluteUrl { get; }

    string ApacheExternalPreviewBaseFullAbsoluteUrl { get; }

    string PreviewWebServerGetFileUrl { get; }

    string PreviewWebServerInlineEditingBaseUrl { get; }
}
