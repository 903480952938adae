/*
 * Shows or hides the main form's loading panel by awaiting its communication callbacks, passing
 * optional text when showing. With no application context or main form, both calls complete
 * without doing anything.
 */
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

public static class LoadingPanelShowHideGuard
{
	/// <summary>
	/// A null text is passed unchanged to the show callback.
	/// </summary>
	public static async Task Show(string text = null)
	{
		await coreShow(text);
	}

	public static async Task Hide()
	{
		await coreHide();
	}

	private static async Task coreShow(string text)
	{
		var mainForm = MainHost.Instance.ApplicationContext?.MainForm;

		if (mainForm is not null)
		{
			await mainForm.Context.Communication.OnShowLoadingPanel.InvokeAsync(text);
		}
	}

	private static async Task coreHide()
	{
		var mainForm = MainHost.Instance.ApplicationContext?.MainForm;

		if (mainForm is not null)
		{
			await mainForm.Context.Communication.OnHideLoadingPanel.InvokeAsync();
		}
	}
}
