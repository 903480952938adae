/*
 * Shows the cloud and lock settings of the current project as toggle switches in the extended
 * settings, and writes them back on request. On initialisation the component caches whether lock
 * mode is allowed at all. The first time parameters are set, it reloads the project's dynamic
 * settings and copies the project's cloud and lock state into the Model once. The switches then
 * edit only the Model. StoreModel copies the Model back to the project, and it writes lock mode
 * only if lock mode is allowed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings.Content;

/// <summary>
/// Cloudverwaltung in den Erweiterten Einstellungen.
/// </summary>
public sealed class ExtendedWebSettingsCloudComponent : RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Modell mit allel Properties.
	/// </summary>
	[Parameter]
	[SuppressMessage("Major Bug", "S3264:Events should be invoked", Justification = "Wird von Razor aufgerufen")]
	public ExtendedWebSettingsComponentModel? Model { get; set; }

	/// <summary>
	/// Ergebniss
	/// </summary>
	[Parameter]
	[SuppressMessage("Major Bug", "S3264:Events should be invoked", Justification = "Wird von Razor aufgerufen")]
	public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	/// <summary>
	/// Guards checkFillModel so the project values are copied into Model only once, and later
	/// parameter updates do not overwrite edits the user has made.
	/// </summary>
	private bool _modelFilled;
	/// <summary>
	/// Cached copy of the static ProjectLockManager.DefaultAllowLockMode, not of any project's own
	/// setting; it decides both whether the lock switch is rendered and whether StoreModel writes
	/// lock mode.
	/// </summary>
	private bool canLockMode;

	private void updateUi()
	{
		canLockMode = ProjectLockManager.DefaultAllowLockMode;
	}

	/// <inheritdoc />
	[SuppressMessage("Design", "S2223: Non-constant static fields should not be visible", Justification = "SCHMUTZ")]
	protected override Task OnInitializedAsync()
	{
		updateUi();
		return base.OnInitializedAsync();
	}

	/// <inheritdoc />
	[SuppressMessage("Design", "S2223: Non-constant static fields should not be visible", Justification = "SCHMUTZ")]
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// Runs after the base call, so the Model parameter has already been assigned.
		checkFillModel();
	}

	private void checkFillModel()
	{
		if (_modelFilled)
		{
			return;
		}

		// Set before the Model null check, so if Model is still null on the first call, it is
		// never filled afterwards.
		_modelFilled = true;

		WebProject? pr = MainHost.Instance.Project;
		// The reload comes before the reads, so the Model gets the project's stored values;
		// updateUi then refreshes the allow flag.
		pr.SettingsDynamic.Reload();
		updateUi();

		if (Model != null)
		{
			Model.IsCloudMode = pr.CloudManager.IsCloudMode;
			Model.IsLockMode = pr.ProjectLockManager.IsLockMode;
		}
	}

	public void StoreModel()
	{
		WebProject? pr = MainHost.Instance.Project;

		if (Model != null)
		{
			// Refreshes the flag, so the lock decision uses the current default rather than the
			// value cached at the last render.
			updateUi();

			pr.CloudManager.IsCloudMode = Model.IsCloudMode;

			// When lock mode is not allowed, the project's lock mode stays as it was, even if
			// Model.IsLockMode differs.
			if (canLockMode)
			{
				pr.ProjectLockManager.IsLockMode = Model.IsLockMode;
			}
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
		// The command is queued with a description rather than run inside the click handler, so it
		// executes later from the idle queue.
		MainHost.Instance.IdleQueueProcessor.Add("Infos zu Cloud-Projekt.", () => { MainHost.Instance.ExecuteOnlineCommand("CloudProject", null); });
	}

	/// <inheritdoc />
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Nothing is rendered until Model is supplied.
		if (Model == null)
		{
			return;
		}

		// The sequence numbers are fixed literals so that render diffing matches elements across
		// renders; the conditional block continues with 21 to 36.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", "IsCloudMode");
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", "IsCloudMode");
		builder.AddComponentParameter(12, "Value", Model.IsCloudMode);
		// The toggle writes straight into Model, and the project stays unchanged until StoreModel
		// runs; ValueExpression lets InputCheckbox identify the bound field.
		builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model!.IsCloudMode = value));
		builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<bool>>)(() => Model!.IsCloudMode));
		builder.CloseComponent();
		builder.AddMarkupContent(15, "\r\n\t\t\t\tAls Cloud-Projekt öffnen\r\n\t\t\t");
		builder.CloseElement();
		builder.AddMarkupContent(16, "\r\n\t\t\t");
		builder.OpenElement(17, "i");
		builder.AddAttribute(18, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(19, "title", "Weitere Informationen");
		builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowCloudProjectInformation));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// The lock switch appears only when lock mode is allowed, which matches the guard in
		// StoreModel.
		if (canLockMode)
		{
			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "pb-2");
			builder.OpenElement(23, "div");
			builder.AddAttribute(24, "class", "form-check form-switch");
			builder.OpenElement(25, "label");
			builder.AddAttribute(26, "class", "form-check-label");
			builder.AddAttribute(27, "for", "IsLockMode");
			builder.OpenComponent<InputCheckbox>(28);
			builder.AddComponentParameter(29, "class", "form-check-input");
			builder.AddComponentParameter(30, "type", "checkbox");
			builder.AddComponentParameter(31, "role", "switch");
			builder.AddComponentParameter(32, "id", "IsLockMode");
			builder.AddComponentParameter(33, "Value", Model.IsLockMode);
			builder.AddComponentParameter(34, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model!.IsLockMode = value));
			builder.AddComponentParameter(35, "ValueExpression", (Expression<Func<bool>>)(() => Model!.IsLockMode));
			builder.CloseComponent();
			builder.AddMarkupContent(36, "\r\n\t\t\t\t\tLokale Mehrfachbearbeitung unterbinden\r\n\t\t\t\t");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
