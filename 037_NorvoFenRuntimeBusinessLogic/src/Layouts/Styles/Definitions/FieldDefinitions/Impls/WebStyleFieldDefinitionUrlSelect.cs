using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type UrlSelect.</summary>
public sealed class WebStyleFieldDefinitionUrlSelect : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionUrlSelect()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionUrlSelect(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.UrlSelect;

    /// <summary>widget.json field "canSelectNoUrl" (default true).</summary>
    public bool CanSelectNoUrl { get => setting<bool>(@"canSelectNoUrl", true); set => setSetting(@"canSelectNoUrl", value); }

    /// <summary>widget.json field "canEnterGenericUrl" (default true).</summary>
    public bool CanEnterGenericUrl { get => setting<bool>(@"canEnterGenericUrl", true); set => setSetting(@"canEnterGenericUrl", value); }

    /// <summary>widget.json field "canEnterLinkTarget" (default true).</summary>
    public bool CanEnterLinkTarget { get => setting<bool>(@"canEnterLinkTarget", true); set => setSetting(@"canEnterLinkTarget", value); }

    /// <summary>widget.json field "canSelectFileAssets" (default true).</summary>
    public bool CanSelectFileAssets { get => setting<bool>(@"canSelectFileAssets", true); set => setSetting(@"canSelectFileAssets", value); }

    /// <summary>widget.json field "canSelectLinkAssets" (default true).</summary>
    public bool CanSelectLinkAssets { get => setting<bool>(@"canSelectLinkAssets", true); set => setSetting(@"canSelectLinkAssets", value); }

    /// <summary>widget.json field "canSelectImageAssets" (default true).</summary>
    public bool CanSelectImageAssets { get => setting<bool>(@"canSelectImageAssets", true); set => setSetting(@"canSelectImageAssets", value); }

    /// <summary>widget.json field "canSelectPageItems" (default true).</summary>
    public bool CanSelectPageItems { get => setting<bool>(@"canSelectPageItems", true); set => setSetting(@"canSelectPageItems", value); }

    /// <summary>widget.json field "canSelectPages" (default true).</summary>
    public bool CanSelectPages { get => setting<bool>(@"canSelectPages", true); set => setSetting(@"canSelectPages", value); }
}
