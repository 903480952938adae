using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>
/// An article style field of the type StyleGroup: its fields shown inline (expandable), in a popup or in a
/// dialog ("showAsPopup", "showAsDialog", "initiallyExpanded", "expandedHeight" in lines or with
/// "treatExpandedHeightAsPixel" in pixels, "popupWidth"/"popupHeight" in pixels, "collapsedName", "dialogTitle").
/// </summary>
public sealed class WebStyleFieldDefinitionStyleGroup : WebStyleFieldDefinitionContainerBase
{
    public WebStyleFieldDefinitionStyleGroup()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    public WebStyleFieldDefinitionStyleGroup(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public override StyleFieldType FieldType => StyleFieldType.StyleGroup;

    public bool ShowAsPopup { get; set; }

    public bool ShowAsDialog { get; set; }

    public bool InitiallyExpanded { get; set; } = true;

    public float ExpandedHeight { get; set; } = 5;

    public bool TreatExpandedHeightAsPixel { get; set; }

    public int PopupWidthInPixel { get; set; } = 400;

    public int PopupHeightInPixel { get; set; } = 300;

    /// <summary>The title while the group is collapsed.</summary>
    public string? CollapsedName { get; set; }

    public string? DialogTitle { get; set; }

    public string NameIntelligent => DisplayName ?? string.Empty;

    public string CollapsedNameIntelligent => string.IsNullOrWhiteSpace(CollapsedName) ? NameIntelligent : CollapsedName!;

    public string DialogTitleCaption => string.IsNullOrWhiteSpace(DialogTitle) ? NameIntelligent : DialogTitle!;

    protected override void readSpecific(JObject json)
    {
        ShowAsPopup = (bool?)json["showAsPopup"] ?? false;
        ShowAsDialog = (bool?)json["showAsDialog"] ?? false;
        InitiallyExpanded = (bool?)json["initiallyExpanded"] ?? true;
        ExpandedHeight = (float?)json["expandedHeight"] ?? 5;
        TreatExpandedHeightAsPixel = (bool?)json["treatExpandedHeightAsPixel"] ?? false;
        PopupWidthInPixel = (int?)json["popupWidth"] ?? 400;
        PopupHeightInPixel = (int?)json["popupHeight"] ?? 300;
        CollapsedName = (string?)json["collapsedName"];
        DialogTitle = (string?)json["dialogTitle"];
    }

    protected override void writeSpecific(JObject json)
    {
        json["showAsPopup"] = ShowAsPopup;
        json["showAsDialog"] = ShowAsDialog;
        json["initiallyExpanded"] = InitiallyExpanded;
        json["expandedHeight"] = ExpandedHeight;
        json["treatExpandedHeightAsPixel"] = TreatExpandedHeightAsPixel;
        json["popupWidth"] = PopupWidthInPixel;
        json["popupHeight"] = PopupHeightInPixel;
        json["collapsedName"] = CollapsedName;
        json["dialogTitle"] = DialogTitle;
    }
}
