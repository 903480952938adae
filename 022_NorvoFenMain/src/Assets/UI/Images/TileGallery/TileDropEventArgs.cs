/*
 * Carries a drop's target tile id and source id, where the source is null if no drag start was
 * recorded.
 */
namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

public sealed record TileDropEventArgs(int? SourceId, int TargetId);
