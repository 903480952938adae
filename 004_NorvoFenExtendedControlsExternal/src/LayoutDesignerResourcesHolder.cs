/*
 * Supplies twelve resources from ResourcesFiles.LayoutDesignerResources to
 * LayoutDesignerResourcesHolderBase: seven Image properties and five byte-array properties. Each
 * property loads its entry on first read into a matching private field and then returns that
 * cached value. The fields are independent, so reading one property never loads another.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class LayoutDesignerResourcesHolder : LayoutDesignerResourcesHolderBase
{
	[AllowNull, MaybeNull] private System.Drawing.Image _smallBanner;
	/// <summary>
	/// Layout and variant images each come in three states, normal, hover and selected, held in six
	/// distinct fields. Code that switches state reads a different property, which may trigger that
	/// image's first load at that moment.
	/// </summary>
	[AllowNull, MaybeNull] private System.Drawing.Image _layoutImageNormal;
	[AllowNull, MaybeNull] private System.Drawing.Image _layoutImageHover;
	[AllowNull, MaybeNull] private System.Drawing.Image _layoutImageSelected;
	[AllowNull, MaybeNull] private System.Drawing.Image _variantImageNormal;
	[AllowNull, MaybeNull] private System.Drawing.Image _variantImageHover;
	[AllowNull, MaybeNull] private System.Drawing.Image _variantImageSelected;
	/// <summary>
	/// The five SVG-named properties hold raw byte arrays rather than Image objects. The cached
	/// array is handed out by reference, so callers must not change its contents without affecting
	/// every later reader.
	/// </summary>
	[AllowNull, MaybeNull] private byte[] _addVariantSvgImage;
	[AllowNull, MaybeNull] private byte[] _showMoreArrowSvgImage;
	[AllowNull, MaybeNull] private byte[] _showLessArrowSvgImage;
	[AllowNull, MaybeNull] private byte[] _oldLayoutsShowSvgImage;
	[AllowNull, MaybeNull] private byte[] _oldLayoutsHideSvgImage;

	public override System.Drawing.Image SmallBanner
	{
		get { return _smallBanner ?? (_smallBanner = ResourcesFiles.LayoutDesignerResources.custom_layout_small_banner); }
	}
	public override System.Drawing.Image LayoutImageNormal
	{
		get { return _layoutImageNormal ?? (_layoutImageNormal = ResourcesFiles.LayoutDesignerResources.layout_normal); }
	}
	public override System.Drawing.Image LayoutImageHover
	{
		get { return _layoutImageHover ?? (_layoutImageHover = ResourcesFiles.LayoutDesignerResources.layout_hover); }
	}
	public override System.Drawing.Image LayoutImageSelected
	{
		get { return _layoutImageSelected ?? (_layoutImageSelected = ResourcesFiles.LayoutDesignerResources.layout_selected); }
	}
	public override System.Drawing.Image VariantImageNormal
	{
		get { return _variantImageNormal ?? (_variantImageNormal = ResourcesFiles.LayoutDesignerResources.variant_normal); }
	}
	public override System.Drawing.Image VariantImageHover
	{
		get { return _variantImageHover ?? (_variantImageHover = ResourcesFiles.LayoutDesignerResources.variant_hover); }
	}
	public override System.Drawing.Image VariantImageSelected
	{
		get { return _variantImageSelected ?? (_variantImageSelected = ResourcesFiles.LayoutDesignerResources.variant_selected); }
	}
	public override byte[] AddVariantSvgImage
	{
		get { return _addVariantSvgImage ?? (_addVariantSvgImage = ResourcesFiles.LayoutDesignerResources.add_variant); }
	}
	/// <summary>
	/// ShowMoreArrowSvgImage and ShowLessArrowSvgImage read more_arrow and less_arrow, two distinct
	/// entries that are cached separately.
	/// </summary>
	public override byte[] ShowMoreArrowSvgImage
	{
		get { return _showMoreArrowSvgImage ?? (_showMoreArrowSvgImage = ResourcesFiles.LayoutDesignerResources.more_arrow); }
	}
	public override byte[] ShowLessArrowSvgImage
	{
		get { return _showLessArrowSvgImage ?? (_showLessArrowSvgImage = ResourcesFiles.LayoutDesignerResources.less_arrow); }
	}
	public override byte[] OldLayoutsShowSvgImage
	{
		get { return _oldLayoutsShowSvgImage ?? (_oldLayoutsShowSvgImage = ResourcesFiles.LayoutDesignerResources.old_layouts_show); }
	}
	public override byte[] OldLayoutsHideSvgImage
	{
		get { return _oldLayoutsHideSvgImage ?? (_oldLayoutsHideSvgImage = ResourcesFiles.LayoutDesignerResources.old_layouts_hide); }
	}
}
