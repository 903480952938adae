/*
 * Shows the program-option actions from ProgramOptionsActionToPerformHelper in a list box, with an
 * execute button below it. Double-clicking an item runs that item, and the button runs the current
 * selection; both go through Execute, which hands the action to a new
 * ProgramOptionsActionToPerformer. Busy state combines a flag that is set for the whole run with
 * the inline progress state, and each change re-renders the component and raises BusyStateChanged
 * for the parent. The component also passes itself as IProgramOptionsActionPerformer, so actions
 * can register close callbacks or request an immediate close through WantCloseImmediately.
 */
using DevExpress.Blazor;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Program.ProgramOptions.Actions;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;


namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed class ProgramOptionsActionsComponent : RalvenorComponentBase, IProgramOptionsActionPerformer
	{
		/// <summary>
		/// The list box's ValueChanged sets the selection, and Execute sets it too, so a
		/// double-clicked item also becomes the selected one.
		/// </summary>
		private ProgramOptionsActionToPerform Value
		{
			get; set;
		}

		private ShellInlineProgressState inlineProgress;
		private bool actionIsRunning;

		private List<ProgramOptionsActionToPerform> data = new List<ProgramOptionsActionToPerform>();

		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter]
		public EventCallback WantCloseImmediately { get; set; }

		[Parameter]
		public EventCallback<bool> BusyStateChanged { get; set; }

		/// <summary>
		/// Before OnInitializedAsync creates the progress state, the null check makes this report
		/// not busy.
		/// </summary>
		public bool IsBusy => actionIsRunning || (inlineProgress?.IsRunning ?? false);
		public bool IsProgressVisible => inlineProgress?.IsVisible ?? false;
		public string ProgressText => inlineProgress?.Text;
		private bool CanExecute => Value != null && !IsBusy;

		/// <summary>
		/// Callbacks are filled through NotifyDialogCloseAction; this class only appends to the
		/// list and never runs or clears it.
		/// </summary>
		public List<Func<Task>> DialogCloseActions { get; } = new List<Func<Task>>();

		protected override async Task OnInitializedAsync()
		{
			// The progress state is created before the actions are built, so it exists before
			// RunInlineProgressAsync can dereference it.
			inlineProgress = new ShellInlineProgressState(NotifyBusyStateChangedAsync);
			fillData();
			await base.OnInitializedAsync();
		}

		private void fillData()
		{
			// Passing this lets the created actions call back through
			// IProgramOptionsActionPerformer.
			data = ProgramOptionsActionToPerformHelper.CreateActions(Toast, this);
		}

		/// <summary>
		/// The actions list has no settings to store, so this completes at once.
		/// </summary>
		public async Task SaveChangesAsync()
		{
			await Task.CompletedTask;
		}

		void IProgramOptionsActionPerformer.NotifyDialogCloseAction(Func<Task> action)
		{
			DialogCloseActions.Add(action);
		}

		async Task IProgramOptionsActionPerformer.NotifyWantCloseImmediately()
		{
			await WantCloseImmediately.InvokeAsync();
		}

		private async Task Execute()
		{
			await Execute(Value);
		}

		private async Task Execute(ProgramOptionsActionToPerform action)
		{
			// No action starts while another runs or while inline progress is active, which also
			// covers a double-click during a run.
			if (action == null || IsBusy)
			{
				return;
			}

			Value = action;
			// The flag is set and announced before the performer starts, so the list and the
			// button disable at once.
			actionIsRunning = true;
			await NotifyBusyStateChangedAsync();

			var performer = new ProgramOptionsActionToPerformer(Modal, Swal, RunInlineProgressAsync);
			// The completion callback is dispatched through InvokeAsync onto the component's
			// renderer context. There it clears the flag and raises the busy change, and it shows
			// the success toast only when the action succeeded and asks for that notice.
			await performer.PerformAction(action, success =>
			{
				InvokeAsync(async () =>
				{
					actionIsRunning = false;
					await NotifyBusyStateChangedAsync();

					if (success && action.NotifyUponExecuted)
					{
						displaySuccess();
					}
				});
			});
		}

		/// <summary>
		/// The worker runs without cancellation, and the indicator appears only if the work lasts
		/// longer than 300 ms, so short work shows no progress.
		/// </summary>
		private async Task<ShellLongProgressResult> RunInlineProgressAsync(Func<CancellationToken, Task> worker, string text)
		{
			return await inlineProgress.RunAsync(
				worker,
				text,
				canCancel: false,
				showIfWorksLongerThan: TimeSpan.FromMilliseconds(300));
		}

		/// <summary>
		/// The component re-renders first, then the parent receives the IsBusy value that has just
		/// been rendered.
		/// </summary>
		private async Task NotifyBusyStateChangedAsync()
		{
			await InvokeAsync(StateHasChanged);
			await BusyStateChanged.InvokeAsync(IsBusy);
		}

		/// <summary>
		/// Builds a stable test id. Two names map to fixed ids. Any other name is normalized, and
		/// each run of non-ASCII letters or digits becomes one dash, with no leading dash and
		/// trailing dashes trimmed. For example, "Log-Dateien öffnen" becomes "log-dateien oeffnen"
		/// and then "zp-dialog-program-options-action-log-dateien-oeffnen".
		/// </summary>
		private static string GetActionTestId(ProgramOptionsActionToPerform action)
		{
			if (action.Name.Equals(@"Projekt senden", StringComparison.Ordinal))
			{
				return @"zp-dialog-program-options-action-send-project";
			}

			if (action.Name.Equals(@"Text ersetzen", StringComparison.Ordinal))
			{
				return @"zp-dialog-program-options-action-replace-text";
			}

			string normalizedName = normalizeActionName(action.Name);
			// A null, empty or whitespace-only name yields an empty test id.
			if (string.IsNullOrWhiteSpace(normalizedName))
			{
				return string.Empty;
			}

			var sb = new StringBuilder();
			foreach (var c in normalizedName)
			{
				if (char.IsAsciiLetterOrDigit(c))
				{
					sb.Append(c);
				}
				else if (sb.Length > 0 && sb[sb.Length - 1] != '-')
				{
					sb.Append('-');
				}
			}

			return $@"zp-dialog-program-options-action-{sb.ToString().Trim('-')}";
		}

		/// <summary>
		/// Lowercasing happens before the replacements, so uppercase umlauts are covered too; for
		/// example, "Ä" becomes "ä" and then "ae". A null name becomes an empty string.
		/// </summary>
		private static string normalizeActionName(string value)
		{
			return (value ?? string.Empty)
				.ToLowerInvariant()
				.Replace(@"ä", @"ae")
				.Replace(@"ö", @"oe")
				.Replace(@"ü", @"ue")
				.Replace(@"ß", @"ss");
		}

		private void displaySuccess()
		{
			Toast.ShowSuccess("Aktion erfolgreich ausgeführt.");
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, @"div");
			builder.AddAttribute(1, @"class", @"zp-program-options-actions h-100");
			builder.AddAttribute(2, @"data-testid", @"zp-dialog-program-options-actions");

			builder.OpenElement(3, @"div");
			builder.AddAttribute(4, @"class", @"zp-program-options-actions__list");

			// The list is disabled while busy. ValueChanged and ValueExpression bind the selection
			// two ways to Value.
			builder.OpenComponent<DxListBox<ProgramOptionsActionToPerform, ProgramOptionsActionToPerform>>(5);
			builder.AddComponentParameter(6, @"Data", data);
			builder.AddComponentParameter(7, @"TextFieldName", @"Name");
			builder.AddComponentParameter(8, @"Enabled", !IsBusy);
			builder.AddComponentParameter(9, @"CssClass", @"h-100");
			builder.AddComponentParameter(10, @"Value", Value);
			builder.AddComponentParameter(11, @"ValueChanged",
				EventCallback.Factory.Create<ProgramOptionsActionToPerform>(this, value => Value = value));
			builder.AddComponentParameter(12, @"ValueExpression",
				(Expression<Func<ProgramOptionsActionToPerform>>)(() => Value));
			builder.AddComponentParameter(13, @"ItemDisplayTemplate",
				(RenderFragment<ListBoxItemDisplayTemplateContext<ProgramOptionsActionToPerform>>)(actionContext => itemBuilder =>
				{
					itemBuilder.OpenElement(0, @"div");
					itemBuilder.AddAttribute(1, @"class", @"d-block w-100");
					// Each item carries its own test id, and a double-click runs that item
					// directly instead of the stored selection.
					itemBuilder.AddAttribute(2, @"data-testid", GetActionTestId(actionContext.DataItem));
					itemBuilder.AddAttribute(3, @"ondblclick",
						EventCallback.Factory.Create<MouseEventArgs>(this, async () => await Execute(actionContext.DataItem)));
					itemBuilder.AddContent(4, actionContext.DataItem.Name);
					itemBuilder.CloseElement();
				}));
			builder.AddComponentParameter(14, @"EmptyDataAreaTemplate",
				(RenderFragment<ListBoxEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
				{
					emptyBuilder.OpenElement(0, @"span");
					emptyBuilder.AddContent(1, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
					emptyBuilder.CloseElement();
				}));
			builder.CloseComponent();

			builder.CloseElement();

			builder.OpenElement(15, @"div");
			builder.AddAttribute(16, @"class", @"zp-program-options-actions__commands pt-3");

			builder.OpenElement(17, @"button");
			builder.AddAttribute(18, @"class", @"btn btn-primary");
			builder.AddAttribute(19, @"type", @"button");
			builder.AddAttribute(20, @"data-testid", @"zp-dialog-program-options-action-execute");
			builder.AddAttribute(21, @"onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, async () => await Execute()));
			// The button is disabled unless an action is selected and nothing is running.
			builder.AddAttribute(22, @"disabled", !CanExecute);
			builder.AddContent(23, @"Ausführen");
			builder.CloseElement();

			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
