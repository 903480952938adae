/*
 * Carries the layout-selection measurements already converted for one control's DPI, as filled in
 * by DimensionInfos.ScaleForDpi; the init-only setters fix every value once that object
 * initializer finishes.
 */
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	public sealed class DimensionInfosScaled
	{
		public int LayoutTitleOffsetX { get; init; }
		public int LayoutTitleOffsetY { get; init; }
		public int ButtonHeight { get; init; }
		public int ButtonInnerPaddingLeftAndRight { get; init; }
		public int ButtonInnerPaddingTop { get; init; }
		public int ButtonInnerDistanceImageToTextX { get; init; }
		public int ButtonInnerOffsetX { get; init; }
		public int ButtonInnerOffsetY { get; init; }
		/// <summary>
		/// OneLayoutBlockWidth/Height and CoreGlobalInnerControlWidth/Height are both set from the
		/// scaled frame image size, so each pair holds the same numbers.
		/// </summary>
		public int OneLayoutBlockWidth { get; init; }
		public int OneLayoutBlockHeight { get; init; }
		public int OneLayoutBlockDistanceX { get; init; }
		public int OneLayoutBlockDistanceY { get; init; }
		public int InnerControlPaddingTop { get; init; }
		public int InnerControlPaddingLeft { get; init; }
		public int InnerControlPaddingBottom { get; init; }
		public int CoreGlobalInnerControlWidth { get; init; }
		public int CoreGlobalInnerControlHeight { get; init; }
		public int ScrollbarWidth { get; init; }
		public int TextHeight { get; init; }
	}
}
