/*
 * Carries the DPI-scaled sizes of the variant area, built by LayoutDesignerDimensions.ScaleForDpi
 * for a given control.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public sealed class LayoutDesignerDimensionInfosScaled
    {
        public required float VariantColorPaddingNormal { get; init; }
        public required float VariantColorPaddingSelected { get; init; }
        public required float VariantDistanceX { get; init; }
        public required float VariantDistancePlusX { get; init; }
        /// <summary>
        /// Consumers cast this to int to fix the variant bar height.
        /// </summary>
        public required float VariantsBarHeight { get; init; }
    }
}
