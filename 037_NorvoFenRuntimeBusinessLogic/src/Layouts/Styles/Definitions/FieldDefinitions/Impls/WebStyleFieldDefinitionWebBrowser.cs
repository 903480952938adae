using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type WebBrowser.</summary>
public sealed class WebStyleFieldDefinitionWebBrowser : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionWebBrowser()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionWebBrowser(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.WebBrowser;

    public override bool IsForGuiOnly => true;

    /// <summary>The address to open: <see cref="InitialUrl"/> with the project's macros filled; about:blank without one.</summary>
    public Uri GetInitialUri(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject? project)
    {
        var url = InitialUrl;
        if (string.IsNullOrWhiteSpace(url)) return new Uri(@"about:blank");
        if (project != null) url = project.CompletePaths(url!);
        return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri : new Uri(@"about:blank");
    }

    /// <summary>The address the browser opens (the project macros are filled). (widget.json field "initialUrl")</summary>
    public string? InitialUrl { get => setting<string?>(@"initialUrl", null); set => setSetting(@"initialUrl", value); }
}
