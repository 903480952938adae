/*
 * Crop shapes offered to the user: free, fixed aspect ratios, circle and ellipse, each labeled
 * through a localized resource key.
 */
using NorvoFen.ImageEditing.UI.Helper.Localization;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public enum CropRatio{
	/// <summary>
	/// Each attribute names a key looked up in the UI resource class, so a renamed key needs a
	/// matching resource entry.
	/// </summary>
	[LocalizableDescription("SR_CropRatioCustom_Custom", typeof(UIImageEditingResources))]
	Custom,
	[LocalizableDescription("SR_CropRatio_Square", typeof(UIImageEditingResources))]
	Square,
	[LocalizableDescription("SR_CropRatio_Ratio3To2", typeof(UIImageEditingResources))]
	Ratio3To2,
	[LocalizableDescription("SR_CropRatio_Ratio4To3", typeof(UIImageEditingResources))]
	Ratio4To3,
	[LocalizableDescription("SR_CropRatio_Ratio16To9", typeof(UIImageEditingResources))]
	Ratio16To9,
	[LocalizableDescription("SR_CropRatio_Circle", typeof(UIImageEditingResources))]
	Circle,
	[LocalizableDescription("SR_CropRatio_Ellipse", typeof(UIImageEditingResources))]
	Ellipse
}
