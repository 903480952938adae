/*
 * Makes a tooltip controller stay visible for ten seconds, and appear and reappear after the
 * system mouse hover time.
 */
using System.Windows.Forms;
using DevExpress.Utils;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

public static class ToolTipExtensions
{
    private const int ToolTipHoverDurationMilliseconds = 10000;

    public static void ConfigureMetrics(this ToolTipController controller)
	{
		controller.AutoPopDelay = ToolTipHoverDurationMilliseconds;
		controller.InitialDelay = SystemInformation.MouseHoverTime;
		controller.ReshowDelay = SystemInformation.MouseHoverTime;
	}
}
