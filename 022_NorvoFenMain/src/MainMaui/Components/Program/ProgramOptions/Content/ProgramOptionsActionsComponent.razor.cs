/*
 * Lists the option actions built by ProgramOptionsActionToPerformHelper and runs the one the user
 * selects. The helper gets this component as an IProgramOptionsActionPerformer, so actions can
 * call back into it. They can register callbacks in DialogCloseActions or ask for an immediate
 * close, which is forwarded to the WantCloseImmediately parameter. Execute hands the selected
 * action to ProgramOptionsActionToPerformer. On completion it queues a success toast on the idle
 * queue. SaveChangesAsync has nothing to save.
 */
#region Using directives

using System.Diagnostics.CodeAnalysis;

using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Actions;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

public sealed partial class ProgramOptionsActionsComponent : RalvenorComponentBase, IProgramOptionsActionPerformer {
	/// <summary>
	/// Built once, during initialization.
	/// </summary>
	private List<ProgramOptionsActionToPerform> data = new();

	[SuppressMessage("Style", "IDE0032:Automatische Eigenschaft verwenden", Justification = "generated Razor code")]
	private ProgramOptionsActionToPerform? Value { get; set; }

	/// <summary>
	/// Actions add callbacks here through NotifyDialogCloseAction; this class only appends to the
	/// list and never runs or clears it.
	/// </summary>
	public List<Func<Task>> DialogCloseActions { get; } = new();

	#region Private methods

	private void displaySuccess() {
		Toast.ShowSuccess("Aktion erfolgreich ausgeführt.");
	}


	protected override async Task OnInitializedAsync() {
		fillData();
		await base.OnInitializedAsync();
	}

	private void fillData() {
		data = ProgramOptionsActionToPerformHelper.CreateActions(Toast, this);
	}

	#endregion

	#region ---  Interface IProgramOptionsActionPerformer  ---

	public async Task SaveChangesAsync() {
		await Task.CompletedTask;
	}

	void IProgramOptionsActionPerformer.NotifyDialogCloseAction(Func<Task> action) {
		this.DialogCloseActions.Add(action);
	}
	/// <summary>
	/// If no parent bound WantCloseImmediately, the default EventCallback completes without doing
	/// anything.
	/// </summary>
	async Task IProgramOptionsActionPerformer.NotifyWantCloseImmediately() {
		await this.WantCloseImmediately.InvokeAsync();
	}

	#endregion

	#region Parameter WantCloseImmediately

	[Parameter]
	public EventCallback WantCloseImmediately { get; set; }

	#endregion

	#region Execute

	/// <summary>
	/// With no action selected, nothing happens.
	/// </summary>
	private async Task Execute() {
		if (Value != null) {
			await new ProgramOptionsActionToPerformer(Swal).PerformAction(
				Value,
				success => {
					// The success check and toast run later, when the idle queue processes this
					// entry, so Value is read at that time.
					MainHost.Instance.IdleQueueProcessor.Add("PerformAction: onFinished", () => {
						if (success && Value.NotifyUponExecuted) {
							displaySuccess();
						}
					});
				});
		}
	}

	#endregion

	#region Inject from application domain

	[Inject]
	private MainFormContext Context { get; set; }

	#endregion
}
