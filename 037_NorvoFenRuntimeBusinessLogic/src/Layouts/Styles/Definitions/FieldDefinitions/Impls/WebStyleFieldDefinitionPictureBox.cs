using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type PictureBox.</summary>
public sealed class WebStyleFieldDefinitionPictureBox : WebStyleFieldDefinitionBase
{
    public WebStyleFieldDefinitionPictureBox()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionPictureBox(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.PictureBox;

    public override bool IsForGuiOnly => true;

    /// <summary>The folder of the picture. (widget.json field "folderPath")</summary>
    public string? FolderPath { get => setting<string?>(@"folderPath", null); set => setSetting(@"folderPath", value); }

    /// <summary>The picture's file. (widget.json field "imageFileName")</summary>
    public string? ImageFileName { get => setting<string?>(@"imageFileName", null); set => setSetting(@"imageFileName", value); }

    /// <summary>How the picture is fitted (Normal, StretchImage, AutoSize, CenterImage, Zoom). (widget.json field "sizeMode")</summary>
    public string SizeMode { get => setting<string>(@"sizeMode", "Zoom"); set => setSetting(@"sizeMode", value); }
}
