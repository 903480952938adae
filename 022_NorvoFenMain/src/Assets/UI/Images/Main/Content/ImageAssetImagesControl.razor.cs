#nullable enable

using System;
using NorvoFen.Main.PageContent.UI.ColumnView;

namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

/// <summary>
///     Args für Event <see cref="OnLocalGotoRequest" />.
/// </summary>
public sealed class ImageAssetImagesGotoEventArgs : EventArgs
{
    /// <summary>
    ///     Origniale Seite für Zielobjekt.
    /// </summary>
    public required int PageID { get; init; }

    /// <summary>
    ///     Object für Zielobjekt.
    /// </summary>
    public required int ArticleID { get; init; }

    /// <summary>
    ///     Typ für Zielobjekt.
    /// </summary>
    public required AreaNodeType GotoType { get; init; }

    /// <summary>
    ///     Attribut-ID, auf dem verlinkt ist.
    /// </summary>
    public int AttributeID { get; init; }

    /// <summary>
    ///     Attributname, auf dem verlinkt ist.
    /// </summary>
    public string? AttributeName { get; init; }
}

/// <summary>
/// Event data sent when the selected image asset changes; carries only the asset ID.
/// </summary>
public sealed class ImageAssetImagesSelectedImageChangedEventArgs : EventArgs
{
    public required int ImageAssetId { get; init; }
}

/// <summary>
/// Event data asking for one category to be reloaded, identified by its ID.
/// </summary>
public sealed class ImageAssetImagesReloadCategoryEventArgs : EventArgs
{
    public required int CategoryId { get; init; }
}
