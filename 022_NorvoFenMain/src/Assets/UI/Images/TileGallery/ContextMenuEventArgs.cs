/*
 * Carries the right-clicked tile and its mouse event, passed to OnItemContextMenu after the
 * gallery updates selection and opens its menu.
 */
using Microsoft.AspNetCore.Components.Web;

namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

public sealed record ContextMenuEventArgs(TileItem Item, MouseEventArgs MouseEvent);
