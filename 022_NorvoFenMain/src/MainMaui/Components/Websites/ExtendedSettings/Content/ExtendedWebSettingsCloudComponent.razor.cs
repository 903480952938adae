/*
 * Copies the current project's cloud-mode and lock-mode flags into the settings model once, on the
 * first parameter set. StoreModel later writes the model's flags back to the project. Lock mode is
 * written back only when the lock manager's static default allows it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.Websites.ExtendedSettings.Content;

public sealed partial class ExtendedWebSettingsCloudComponent : RalvenorComponentBase
{
	[Parameter]
	public ExtendedWebSettingsComponentModel? Model { get; set; }

	[Parameter]
	public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Makes sure the model is filled from the project only once, so later parameter updates do not
	/// overwrite the user's edits.
	/// </summary>
	private bool _modelFilled = false;

	private bool canLockMode = false;

	private void updateUi()
	{
		// This is read again on every call rather than cached, so StoreModel decides using the
		// current static default.
		canLockMode = NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking.ProjectLockManager.DefaultAllowLockMode;
	}

	protected override async Task OnInitializedAsync()
	{
		updateUi();

		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	private void checkFillModel()
	{
		if (_modelFilled)
			return;

		_modelFilled = true;

		var project = MainHost.Instance.Project;

		project.SettingsDynamic.Reload();

		updateUi();

		if (this.Model != null)
		{
			this.Model.IsCloudMode = project.CloudManager.IsCloudMode;
			this.Model.IsLockMode = project.ProjectLockManager.IsLockMode;
		}
	}

	public void StoreModel()
	{
		var project = MainHost.Instance.Project;

		if (this.Model != null)
		{
			this.updateUi();

			project.CloudManager.IsCloudMode = this.Model.IsCloudMode;

			// When lock mode is not allowed, the project's lock mode keeps its old value whatever
			// the model holds.
			if (canLockMode)
				project.ProjectLockManager.IsLockMode = this.Model.IsLockMode;
		}
	}

	public void CheckIsValid(ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}

	private void ShowCloudProjectInformation()
	{
		// The online command is queued on the idle processor and runs later, not inside the
		// handler.
		MainHost.Instance.IdleQueueProcessor.Add("Infos zu Cloud-Projekt.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("CloudProject", (IDictionary<string, string>?)null);
		});
	}
}
