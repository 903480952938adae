/*
 * Backs the welcome step of the hyperlink-check wizard. Two wrapper properties write the internal
 * and external check flags into the shared Model, and they call updateUi only when a value
 * actually changes. updateUi re-reads internet connectivity and recomputes whether both checks are
 * on. When there is no connection it turns external checking off, and then it notifies the parent
 * through NeedUpdateUi. The first updateUi runs after the first render.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content;

public sealed partial class CheckHyperLinksWizardWelcomeComponent
	: RalvenorComponentBase
{
	[Parameter]
	public CheckHyperLinksWizardComponentModel? Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject] private MainWindow.Context.MainFormContext Context { get; set; } = default!;

	private bool _modelFilled;
	/// <summary>
	/// updateUi can set wrappedModelCheckExternalLinks, and that setter calls updateUi again; this
	/// flag makes the nested call return at once instead of recursing.
	/// </summary>
	private bool _insideUpdateUi;

	private bool hasInternetConnection { get; set; }
	private bool hasRecommendedValues { get; set; }

	private bool wrappedModelCheckInternalLinks
	{
		get => Model?.CheckInternalHyperLinks ?? false;
		set
		{
			if (Model != null && Model.CheckInternalHyperLinks != value)
			{
				Model.CheckInternalHyperLinks = value;
				updateUi();
			}
		}
	}

	private bool wrappedModelCheckExternalLinks
	{
		get => Model?.CheckExternalHyperLinks ?? false;
		set
		{
			if (Model != null && Model.CheckExternalHyperLinks != value)
			{
				Model.CheckExternalHyperLinks = value;
				updateUi();
			}
		}
	}

	private void updateUi()
	{
		if (_insideUpdateUi)
		{
			return;
		}

		_insideUpdateUi = true;

		try
		{
			hasInternetConnection = WebAccess.InternetConnectionChecker.IsConnectedToInternet(false);
			hasRecommendedValues = Model is { CheckExternalHyperLinks: true, CheckInternalHyperLinks: true };

			// The change goes through the wrapper, so Model is updated and the guarded nested
			// updateUi call does nothing.
			if (!hasInternetConnection)
			{
				wrappedModelCheckExternalLinks = false;
			}

			NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFillModel();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			updateUi();
		}
	}

	private void checkFillModel()
	{
		if (Model == null)
		{
			return;
		}

		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;
	}

	/// <summary>
	/// Sets both flags on Model directly, bypassing the wrappers. The single updateUi call then may
	/// switch external checks back off when there is no connection.
	/// </summary>
	private void UseRecommendedSettings()
	{
		if (Model == null)
		{
			return;
		}

		Model.CheckInternalHyperLinks = true;
		Model.CheckExternalHyperLinks = true;
		updateUi();
	}
}
