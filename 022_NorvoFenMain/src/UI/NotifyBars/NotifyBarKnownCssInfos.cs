/*
 * Predefined style pairs for notification bars, each combining a Bootstrap alert class for the bar
 * with a Bootstrap Icons class for its icon. These are shared static instances whose properties
 * stay settable, so changing one affects every bar that uses it.
 */
namespace NorvoFen.Main.UI.NotifyBars;

public static class NotifyBarKnownCssInfos
{
	public static readonly NotifyBarShowCssInfo Info = new()
	{
		BarCssClass = "alert-info",
		IconCssClass = "bi bi-info-circle",
	};

	public static readonly NotifyBarShowCssInfo Success = new()
	{
		BarCssClass = "alert-success",
		IconCssClass = "bi bi-check-circle",
	};

	public static readonly NotifyBarShowCssInfo Warning = new()
	{
		BarCssClass = "alert-warning",
		IconCssClass = "bi bi-exclamation-triangle",
	};

	public static readonly NotifyBarShowCssInfo Danger = new()
	{
		BarCssClass = "alert-danger",
		IconCssClass = "bi bi-x-circle",
	};

	public static readonly NotifyBarShowCssInfo Primary = new()
	{
		BarCssClass = "alert-primary",
		IconCssClass = "bi bi-info-circle",
	};

	public static readonly NotifyBarShowCssInfo Secondary = new()
	{
		BarCssClass = "alert-secondary",
		IconCssClass = "bi bi-info-circle",
	};

	/// <summary>
	/// Backup reuses the warning bar colour but with a safe icon.
	/// </summary>
	public static readonly NotifyBarShowCssInfo Backup = new()
	{
		BarCssClass = "alert-warning",
		IconCssClass = "bi bi-safe",
	};
}
