/*
 * Wraps a layout variant for the variant selection view. The display text and the large preview
 * image are computed on first read and then cached in the base class properties.
 */
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal class VariantInfo : BaseVariantInfo {
	public VariantInfo(LayoutVariant variant) {
		Variant = variant;
	}

	/// <summary>
	/// The text falls back to the variant's name. If that name is null, an empty string is cached,
	/// so the lookup is not repeated.
	/// </summary>
	public override string Text { get => base.Text ?? (base.Text = getToolTipText() ?? string.Empty); set => base.Text = value; }
	public override Image? PreviewImageLarge { get => base.PreviewImageLarge ?? (base.PreviewImageLarge = getPreviewImageLarge()); set => base.PreviewImageLarge = value; }

	public LayoutVariant? Variant { get; init; }

	private Image getPreviewImageLarge() {
		return doLoadImage(Variant.GetPreviewLargeImageFilePath());
	}

	/// <summary>
	/// A null or missing file yields the current skin's empty layout preview image instead of null.
	/// </summary>
	private static Image? doLoadImage(FileInfo filePath) {
		if (filePath != null && filePath.Exists) {
			var loadSaver = new ZetaImagingLoaderSaver();
			return loadSaver.LoadImage(filePath, false, default(SvgHelperRenderInformation));
		}
		return ProducerSkinManager.Instance.CurrentSkin.ExternalResources.WebsiteGenerationResourcesHolder.LayoutPreviewEmpty;
	}

	private string? getToolTipText() {
		return Variant?.Name;
	}
}
