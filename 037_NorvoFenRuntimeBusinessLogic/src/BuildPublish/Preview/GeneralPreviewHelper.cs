namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;

/// <summary>
/// The addresses of a page in the preview and in the output, as templates that
/// <c>WebProject.CompletePaths(text, page, storeInformation)</c> fills: the host's preview web
/// server addresses (<c>Preview.IPreviewOutputWebServerEnvironment</c> of the project's context), the
/// project's folders and the page's file in the output.
/// </summary>
public static class GeneralPreviewHelper
{
    /// <summary>The preview folder of the project.</summary>
    public const string WebPreviewBaseFolderMacro = @"$(WebPreviewBaseFolder)";

    /// <summary>The output folder of the project.</summary>
    public const string WebOutputBaseFolderMacro = @"$(WebOutputBaseFolder)";

    /// <summary>The folder the store information's output flavour is built into (preview or output).</summary>
    public const string WebBaseFolderMacro = @"$(WebBaseFolder)";

    /// <summary>The project folder.</summary>
    public const string WebProjectFolderMacro = @"$(WebProjectFolder)";

    /// <summary>Where the host's internal preview web server serves the preview folder.</summary>
    public const string InternalPreviewBaseUrlMacro = @"$(InternalPreviewBaseUrl)";

    /// <summary>Where the host serves the output folder for an external browser.</summary>
    public const string ExternalPreviewBaseUrlMacro = @"$(ExternalPreviewBaseUrl)";

    /// <summary>The entry page of the external preview (it receives the page's address as "url").</summary>
    public const string ExternalPreviewRootUrlMacro = @"$(ExternalPreviewRootUrl)";

    /// <summary>The page's file relative to the output folder, with "/" separators (e.g. "web/ueber-uns.html").</summary>
    public const string PageOutputRelativePathMacro = @"$(PageOutputRelativePath)";

    /// <summary>A page in the internal preview.</summary>
    public const string DefaultLocalPreviewUrlUnexpanded = InternalPreviewBaseUrlMacro + @"/" + PageOutputRelativePathMacro;

    /// <summary>A page of the built website, as an external browser reaches it.</summary>
    public const string DefaultLocalOutputUrlUnexpanded = ExternalPreviewBaseUrlMacro + @"/" + PageOutputRelativePathMacro;

    /// <summary>The external preview's entry page.</summary>
    public const string ExternalPreviewingRootUrlUnexpanded = ExternalPreviewRootUrlMacro;
}
