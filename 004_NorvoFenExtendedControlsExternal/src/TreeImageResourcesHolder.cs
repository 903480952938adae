/*
 * Supplies the light set's SVG tree icons through the base holder's overrides: eight node-type
 * icons and three drag-and-drop markers. Every property loads its image from the resource class on
 * first read, casts it to SvgImage and caches it in a matching field. Callers then share one
 * instance per icon for the life of the holder.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class TreeImageResourcesHolder : TreeImageResourcesHolderBase
{
   /// <summary>
   /// This field is null until TreeIconDocument is first read. The same holds for each field below
   /// and its matching property.
   /// </summary>
   [AllowNull, MaybeNull]
   private SvgImage treeIconDocument;

   [AllowNull, MaybeNull]
   private SvgImage treeIconHidden;

   [AllowNull, MaybeNull]
   private SvgImage treeIconInactive;

   [AllowNull, MaybeNull]
   private SvgImage treeIconLink;

   [AllowNull, MaybeNull]
   private SvgImage treeIconProjectfolder;

   [AllowNull, MaybeNull]
   private SvgImage treeIconProject;

   [AllowNull, MaybeNull]
   private SvgImage treeIconRootDocument;

   [AllowNull, MaybeNull]
   private SvgImage treeIconTemplate;

   [AllowNull, MaybeNull]
   private SvgImage treeIconDragDropAbove;

   [AllowNull, MaybeNull]
   private SvgImage treeIconDragDropBelow;

   [AllowNull, MaybeNull]
   private SvgImage treeIconDragDropInside;

   /// <summary>
   /// The explicit cast throws InvalidCastException if the stored object is not an SvgImage. A null
   /// result leaves the field null, so the next read fetches the resource again.
   /// </summary>
   public override SvgImage TreeIconDocument => treeIconDocument ??= (SvgImage)TreeImageResources.svg_tree_icon_document;
   public override SvgImage TreeIconHidden => treeIconHidden ??= (SvgImage)TreeImageResources.svg_tree_icon_hidden;
   public override SvgImage TreeIconInactive => treeIconInactive ??= (SvgImage)TreeImageResources.svg_tree_icon_inactive;
   public override SvgImage TreeIconLink => treeIconLink ??= (SvgImage)TreeImageResources.svg_tree_icon_link;
   public override SvgImage TreeIconProjectfolder => treeIconProjectfolder ??= (SvgImage)TreeImageResources.svg_tree_icon_projectfolder;
   public override SvgImage TreeIconProject => treeIconProject ??= (SvgImage)TreeImageResources.svg_tree_icon_project;
   public override SvgImage TreeIconRootDocument => treeIconRootDocument ??= (SvgImage)TreeImageResources.svg_tree_icon_root_document;
   public override SvgImage TreeIconTemplate => treeIconTemplate ??= (SvgImage)TreeImageResources.svg_tree_icon_template;
   /// <summary>
   /// The three drag-and-drop icons come from zp_arrow_move_ resources instead of svg_tree_icon_
   /// ones, but they are loaded and cached in the same way.
   /// </summary>
   public override SvgImage TreeIconDragDropAbove => treeIconDragDropAbove ??= (SvgImage)TreeImageResources.zp_arrow_move_above;
   public override SvgImage TreeIconDragDropBelow => treeIconDragDropBelow ??= (SvgImage)TreeImageResources.zp_arrow_move_below;
   public override SvgImage TreeIconDragDropInside => treeIconDragDropInside ??= (SvgImage)TreeImageResources.zp_arrow_move_inside;
}
