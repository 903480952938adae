/*
 * Shows build and publish progress while background processing runs. Each progress interface call
 * applies its state change through the component's InvokeAsync and then re-renders. Visibility is
 * tied to a modal reference count: the count goes up when the panel is shown and down when it is
 * hidden, so start and finish calls should come in pairs. A cancel click is logged, and the
 * registered handler is queued on the idle queue processor rather than run directly.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.CompilerServices;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.Common;
using NorvoFen.Main.MainMaui.Components.Ausgabe;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Context;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MDI.Outside;

namespace NorvoFen.Main.MainMaui.Components.Main;

public partial class MainProgressControl : RalvenorComponentBase, IBuildPublishProgressImplementation
{
	private bool _isCancelButtonVisible;
	private Action _cancelClicked;
	private string _progressLabelText;

	private bool IsVisible
	{
		get;
		set
		{
			// Only a real change touches the counter, so repeated show or hide calls don't
			// increment or decrement it twice.
			if (field != value)
			{
				if (value)
				{
					ModalRefCountGuard.IncrementOpenDialogsCount();
				}
				else
				{
					ModalRefCountGuard.DecrementOpenDialogsCount();
				}

				field = value;
				StateHasChanged();
			}
		}
	}

	[Inject]
	private MainFormContext Context { get; set; }

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			await JSRuntime.InvokeVoidAsync("setWantLogToConsole", Base.JSRuntimeExtensions.WantLogToBrowserConsole);
		}

		// While the cancel button is visible, this script function is called after every render,
		// not just the first one.
		if (_isCancelButtonVisible)
		{
			await JSRuntime.InvokeVoidAsync("mainProgressControlVerschiebeButton");
		}
	}

	void IBuildPublishProgressImplementation.RegisterCancelClickHandler(Action cancelClicked)
	{
		_cancelClicked = cancelClicked;
	}

	void IBuildPublishProgressImplementation.SetProgressLabelText(string text)
	{
		if (_progressLabelText != text)
		{
			InvokeAsync(() =>
			{
				_progressLabelText = text;
				StateHasChanged();
			});
		}
	}

	void IBuildPublishProgressImplementation.SetCancelButtonVisible(bool visible)
	{
		if (_isCancelButtonVisible != visible)
		{
			InvokeAsync(() =>
			{
				_isCancelButtonVisible = visible;
				StateHasChanged();
			});
		}
	}

	void IBuildPublishProgressImplementation.OnStartedBackgroundProcessing(string reason, UIDelay? delay)
	{
		InvokeAsync(() =>
		{
			IsVisible = true;
			StateHasChanged();
		});
	}

	void IBuildPublishProgressImplementation.OnFinishedBackgroundProcessing(string reason)
	{
		InvokeAsync(() =>
		{
			IsVisible = false;
			StateHasChanged();
		});
	}

	private Task OnCancelClicked()
	{
		const string progId = "MainProgressControl.OnCancelClicked";
		LogAndTraceHelper.LogInfo(progId);

		// If no handler has been registered, the click is only logged.
		if (_cancelClicked is not null)
		{
			// The handler is added to the idle queue under progId, so it runs later from that
			// queue instead of inside the click event.
			MainHost.Instance.IdleQueueProcessor.Add(progId, () => _cancelClicked());
		}

		return Task.CompletedTask;
	}
}
