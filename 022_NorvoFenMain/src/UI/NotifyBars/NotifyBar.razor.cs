/*
 * Code-behind for one notification bar. After the first render it marks its NotifyBarShowInfo
 * visible. It forwards each button and link click to the matching delegate on that info when one
 * is set, and asks the notify bar service to hide it by UniqueID.
 */
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.UI.NotifyBars;

public partial class NotifyBar : ComponentBase
{
	[Inject]
	private INotifyBarService NotifyBarService { get; set; }

	[Parameter]
	public NotifyBarShowInfo Info { get; set; }

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			if (Info is null)
			{
				return;
			}

			Info.CurrentlyVisible = true;
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	private async Task OnButton1Click()
	{
		if (Info?.Button1Click is not null)
		{
			await Info.Button1Click();
		}
	}

	private async Task OnButton2Click()
	{
		if (Info?.Button2Click is not null)
		{
			await Info.Button2Click();
		}
	}

	private async Task OnRightLinkClick()
	{
		if (Info?.RightLinkClick is not null)
		{
			await Info.RightLinkClick();
		}
	}

	private async Task OnRightButtonClick()
	{
		if (Info?.RightButtonClick is not null)
		{
			await Info.RightButtonClick();
		}
	}

	private async Task CloseNotifyBar()
	{
		// A null Info passes a null ID, which the service's validation rejects with
		// ArgumentException.
		await NotifyBarService.HideNotifyBar(Info?.UniqueID);
	}
}
