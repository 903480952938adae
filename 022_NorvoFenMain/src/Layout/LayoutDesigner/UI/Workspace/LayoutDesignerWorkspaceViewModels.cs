/*
 * Immutable view-model records for a layout designer workspace. They describe the layouts and
 * variants on offer, and the categories of editable fields the editor panel shows. Every property
 * is required and init-only, so each instance must be filled in one object initializer and cannot
 * change afterwards. A category owns a list of field view models. Each field carries flags that
 * tell the view which editor to render. Layout, variant and field records also keep a reference to
 * the business object they were built from, so a selection can lead back to the source object.
 */
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace;

/// <summary>
/// One layout entry: where it lives (folder and scope), display state, a preview image given as a
/// data URL string, and the layout object itself.
/// </summary>
public sealed class LayoutDesignerLayoutViewModel
{
    public required string FolderName
    {
        get;
        init;
    }
    public required string Name
    {
        get;
        init;
    }
    public required FolderScope Scope
    {
        get;
        init;
    }
    public required bool IsCurrent
    {
        get;
        init;
    }
    public required bool IsVisible
    {
        get;
        init;
    }
    public required bool IsSelectable
    {
        get;
        init;
    }
    public required string PreviewImageDataUrl
    {
        get;
        init;
    }
    public required NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout Layout
    {
        get;
        init;
    }
}

/// <summary>
/// One variant entry. IsAutomatic and CanEdit are separate flags, so nothing here ties them
/// together; whoever builds the entry sets both.
/// </summary>
public sealed class LayoutDesignerVariantViewModel
{
    public required string FolderName
    {
        get;
        init;
    }
    public required string Name
    {
        get;
        init;
    }
    public required string Color
    {
        get;
        init;
    }
    public required FolderScope Scope
    {
        get;
        init;
    }
    public required bool IsCurrent
    {
        get;
        init;
    }
    public required bool CanEdit
    {
        get;
        init;
    }
    public required bool IsAutomatic
    {
        get;
        init;
    }
    public required LayoutVariant Variant
    {
        get;
        init;
    }
}

/// <summary>
/// A group of fields shown together. LayoutEditorHighlightSelector is a string the view can use to
/// point at the part of the layout that the category edits.
/// </summary>
public sealed class LayoutDesignerCategoryViewModel
{
    public required string Name
    {
        get;
        init;
    }
    public required string LayoutEditorHighlightSelector
    {
        get;
        init;
    }
    public required bool Expanded
    {
        get;
        init;
    }
    /// <summary>
    /// The list is fixed at creation, but its contents can still be changed through this reference.
    /// </summary>
    public required List<LayoutDesignerFieldViewModel> Fields
    {
        get;
        init;
    }
}

/// <summary>
/// One editable setting. The type flags (IsBoolean, IsColor, IsOpacity and so on) are independent
/// booleans, and nothing here stops more than one from being true. The view chooses the editor from
/// them, and RawValue holds the value as text.
/// </summary>
public sealed class LayoutDesignerFieldViewModel
{
    public required string UniqueID
    {
        get;
        init;
    }
    public required string Name
    {
        get;
        init;
    }
    public required string GroupName
    {
        get;
        init;
    }
    public required string EditorTypeName
    {
        get;
        init;
    }
    public required string DisplayValue
    {
        get;
        init;
    }
    public required string RawValue
    {
        get;
        init;
    }
    public required bool IsReadOnly
    {
        get;
        init;
    }
    public required bool IsBoolean
    {
        get;
        init;
    }
    public required bool IsInteger
    {
        get;
        init;
    }
    public required bool IsDouble
    {
        get;
        init;
    }
    public required bool IsList
    {
        get;
        init;
    }
    public required bool IsColor
    {
        get;
        init;
    }
    public required bool IsFontFamily
    {
        get;
        init;
    }
    public required bool IsFontSize
    {
        get;
        init;
    }
    public required bool IsOpacity
    {
        get;
        init;
    }
    public required bool IsImage
    {
        get;
        init;
    }
    public required bool IsLogo
    {
        get;
        init;
    }
    public required bool IsFile
    {
        get;
        init;
    }
    public required bool CanBeEmpty
    {
        get;
        init;
    }
    public required bool FontFamilyAllowsText
    {
        get;
        init;
    }
    public required bool CanSelectMoreFonts
    {
        get;
        init;
    }
    /// <summary>
    /// Opacity bounds are kept as strings, like RawValue, so the view gets them as text rather than
    /// numbers.
    /// </summary>
    public required string OpacityMinValue
    {
        get;
        init;
    }
    public required string OpacityMaxValue
    {
        get;
        init;
    }
    public required string[] ListEntryNames
    {
        get;
        init;
    }
    public required IReadOnlyList<string> FontFamilyNames
    {
        get;
        init;
    }
    public required LayoutConfigurationItem Item
    {
        get;
        init;
    }

    /// <summary>
    /// Groups the three kinds of file-backed fields: a field counts as an asset if any one of
    /// image, logo or file is set.
    /// </summary>
    public bool IsAsset => IsImage || IsLogo || IsFile;
    /// <summary>
    /// Reads RawValue as a boolean by comparing it with "true" and with "1" through EqualsNoCase.
    /// Text that matches neither, such as "0" or "yes", gives false.
    /// </summary>
    public bool BooleanValue => RawValue.EqualsNoCase("true") || RawValue.EqualsNoCase("1");
}
