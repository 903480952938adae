/*
 * Gives shortcuts to the skin images of the layout selection, each read straight from the current
 * skin's NewWebsiteWizard2ResourcesHolder. Nothing is cached or scaled here: every read goes
 * through ProducerSkinManager.Instance again, so a skin change shows on the next read, while
 * ImageInfosScaled zooms these images for the DPI.
 */
using System.Drawing;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	internal static class FurtherImageInfos
	{
		public static Image ShadowAroundScreenshot => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ShadowAroundScreenshot;
		public static Image GenericButton => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.GenericButton;
		public static Image LayoutOverlay => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.LayoutOverlay;
		/// <summary>
		/// The only vector image here; ImageInfosScaled passes it on without zooming.
		/// </summary>
		public static SvgImage ButtonEye => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ButtonEye;
		public static Image SelectionFrame => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.SelectionFrame;
		public static Image BadgeExpress => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.BadgeExpress;
		public static Image BadgeBusiness => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.BadgeBusiness;
	}
}
