using System.Drawing;
using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>
/// The image items of a layout (the logo ...): an item with the editor "zeta.logoselection" whose
/// additional properties name the items that hold its display size ("widthUniqueID",
/// "heightUniqueID") and its visibility ("visibleUniqueID").
/// </summary>
public static class LayoutReadWriteImageHelper
{
    public const string LogoEditorTypeName = @"zeta.logoselection";

    /// <summary>
    /// The layout's item of that ID; null without layout or item. With
    /// <paramref name="createIfNotExists"/> a layout that declares no such item gets one in the
    /// conventional form (values "&lt;id&gt;-width", "&lt;id&gt;-height", "show-&lt;id&gt;" in the variant).
    /// </summary>
    public static LayoutConfigurationItem? DetectItem(Layout? layout, string? uniqueID, bool createIfNotExists)
    {
        if (layout == null || string.IsNullOrWhiteSpace(uniqueID)) return null;

        var item = layout.Configuration.GetItemByUniqueID(uniqueID);
        if (item != null || !createIfNotExists) return item;

        item = new LayoutConfigurationItem { UniqueID = uniqueID, Name = uniqueID, EditorTypeName = LogoEditorTypeName, DefaultValue = string.Empty };
        item.AdditionalProperties["widthUniqueID"] = uniqueID + "-width";
        item.AdditionalProperties["heightUniqueID"] = uniqueID + "-height";
        item.AdditionalProperties["visibleUniqueID"] = "show-" + uniqueID;
        return item;
    }

    /// <summary>The ID of the item that holds the width ("width") or height ("height") of an image item.</summary>
    public static string? FindUniqueIdForDimension(Layout? layout, string? uniqueID, string dimension) =>
        DetectItem(layout, uniqueID, true)?.GetAdditionalPropertyByName(dimension + "UniqueID");

    /// <summary>The display size the project's variant holds in the two items; 0 for one that is empty or no number.</summary>
    public static Size LookupImageDimensions(WebProject? project, string? widthUniqueID, string? heightUniqueID)
    {
        var layout = project?.GetLayout(false);
        var reader = new LayoutItemReadWriterHelperController(layout, layout == null ? null : project!.GetVariant(true));
        return new Size(toInt(reader.GetItemFromLayout(widthUniqueID)), toInt(reader.GetItemFromLayout(heightUniqueID)));
    }

    private static int toInt(string? text) =>
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) && value > 0 ? value : 0;
}
