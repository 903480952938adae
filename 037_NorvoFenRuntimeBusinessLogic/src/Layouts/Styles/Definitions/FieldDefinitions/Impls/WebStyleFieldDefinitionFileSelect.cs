using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type FileSelect.</summary>
public sealed class WebStyleFieldDefinitionFileSelect : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionFileSelect()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionFileSelect(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.FileSelect;

    /// <summary>The file types offered (e.g. "*.pdf;*.zip"); none: all. (widget.json field "allowedFileTypes")</summary>
    public string? AllowedFileTypes { get => setting<string?>(@"allowedFileTypes", null); set => setSetting(@"allowedFileTypes", value); }

    /// <summary>The input offers "no file". (widget.json field "enableNoneButton")</summary>
    public bool EnableNoneButton { get => setting<bool>(@"enableNoneButton", true); set => setSetting(@"enableNoneButton", value); }
}
