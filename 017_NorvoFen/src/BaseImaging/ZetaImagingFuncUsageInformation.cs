/*
 * Holds a usage setting and X and Y automatic scaling thresholds that default to 800 by 600, plus
 * one shared static Default instance built with those values.
 */
namespace NorvoFen.BaseImaging;

public sealed class ZetaImagingFuncUsageInformation
{
	public const int DefaultAutomaticScalingThresholdX = 800;

	public const int DefaultAutomaticScalingThresholdY = 600;

	public ZetaImagingInternalExternalUsage Usage { get; set; }

	public int AutomaticScalingThresholdX { get; set; } = 800;


	public int AutomaticScalingThresholdY { get; set; } = 600;


	public static ZetaImagingFuncUsageInformation Default { get; } = new ZetaImagingFuncUsageInformation();
}
