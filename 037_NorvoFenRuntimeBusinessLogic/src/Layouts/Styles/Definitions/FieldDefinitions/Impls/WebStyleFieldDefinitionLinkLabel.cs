using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type LinkLabel.</summary>
public sealed class WebStyleFieldDefinitionLinkLabel : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionLinkLabel()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionLinkLabel(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.LinkLabel;

    public override bool IsForGuiOnly => true;

    /// <summary>The link's text. (widget.json field "title")</summary>
    public string? Title { get => setting<string?>(@"title", null); set => setSetting(@"title", value); }

    /// <summary>The address the link opens. (widget.json field "url")</summary>
    public string? Url { get => setting<string?>(@"url", null); set => setSetting(@"url", value); }
}
