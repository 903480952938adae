/*
 * Lets the user turn log writing on or off and run log file actions. The toggle is compared with
 * the state read at initialization. SaveChangesAsync acts only when the toggle differs from that
 * state: it writes the choice into a loaded project's general settings and stores them, then
 * switches LogFileManager on or off. NeedAskRestart tells the host that the toggle changed. The
 * dropdown actions (send, open folder, delete) are queued on the host's idle queue instead of
 * running in the click handler.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;


namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed class ProgramOptionsLoggingComponent : RalvenorComponentBase
	{
		private bool isLoggingActive;
		/// <summary>
		/// This holds the baseline from initialization; it never changes afterwards, so repeated
		/// saves compare against the original state.
		/// </summary>
		private bool initialIsLoggingActive;

		[Inject]
		private MainFormContext Context { get; set; }

		public bool NeedAskRestart => isLoggingActive != initialIsLoggingActive;

		protected override async Task OnInitializedAsync()
		{
			// Reading the current activation once makes both the toggle and the baseline start
			// equal, so NeedAskRestart is false at first.
			isLoggingActive = LogFileManager.IsLoggingActivated;
			initialIsLoggingActive = isLoggingActive;

			await base.OnInitializedAsync();
		}

		public async Task SaveChangesAsync()
		{
			if (isLoggingActive != initialIsLoggingActive)
			{
				WebProject project = MainHost.Instance.Project;
				// With no project, or one not loaded, the settings stay untouched and only
				// LogFileManager is switched.
				if (project?.IsLoaded ?? false)
				{
					// The project setting is stored before LogFileManager changes state.
					project.SettingsGeneral.WantWriteLogFile = isLoggingActive;
					project.SettingsGeneral.Store();
				}

				if (isLoggingActive)
				{
					LogFileManager.SetLoggingActive();
				}
				else
				{
					LogFileManager.SetLoggingInactive();
				}
			}
			await Task.CompletedTask;
		}

		private void OnSendFiles()
		{
			// The send call is wrapped in a lambda so it can pass a null argument when the idle
			// queue runs it.
			MainHost.Instance.IdleQueueProcessor.Add("Send log files to Ralvenor Software",
				() =>
				{
					LogFileManager.SendLogFilesToElteVan(null);
				});
		}
		private void OnOpenFolder()
		{
			// The open and delete actions are queued as method groups, because they take no
			// arguments.
			MainHost.Instance.IdleQueueProcessor.Add("Open log files folders",
				LogFileManager.OpenLogFilesFolders);
		}
		private void OnDeleteFiles()
		{
			MainHost.Instance.IdleQueueProcessor.Add("Delete log files",
				LogFileManager.DeleteLogFiles);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, @"div");
			builder.AddAttribute(1, @"class", @"pb-3");
			// The label wraps the checkbox, so clicking the text also toggles the switch.
			builder.OpenElement(2, @"div");
			builder.AddAttribute(3, @"class", @"form-check form-switch");
			builder.OpenElement(4, @"label");
			builder.AddAttribute(5, @"class", @"form-check-label");
			builder.AddAttribute(6, @"for", @"isLoggingActive");
			builder.OpenComponent<InputCheckbox>(7);
			builder.AddComponentParameter(8, @"class", @"form-check-input");
			builder.AddComponentParameter(9, @"type", @"checkbox");
			builder.AddComponentParameter(10, @"role", @"switch");
			builder.AddComponentParameter(11, @"id", @"isLoggingActive");
			builder.AddComponentParameter(12, @"Value", isLoggingActive);
			builder.AddComponentParameter(13, @"ValueChanged",
				EventCallback.Factory.Create<bool>(this, value => isLoggingActive = value));
			// InputCheckbox derives from InputBase, which needs ValueExpression to identify the
			// bound field.
			builder.AddComponentParameter(14, @"ValueExpression",
				(Expression<Func<bool>>)(() => isLoggingActive));
			builder.CloseComponent();
			builder.AddContent(15, @" Protokollierung aktivieren");
			builder.CloseElement();
			// The warning icon is static markup whose tooltip warns that logging slows the
			// program.
			builder.AddMarkupContent(16,
				"<i style=\"cursor: help\" class=\"ms-2 text-warning bi bi-exclamation-triangle\" title=\"Achtung! NorvoFen arbeitet dadurch langsamer\"></i>");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(17, @"div");
			builder.AddAttribute(18, @"class", @"pb-3");
			builder.OpenElement(19, @"div");
			builder.AddAttribute(20, @"class", @"dropdown");
			// The toggle button is static markup; opening the menu relies on Bootstrap's
			// data-bs-toggle dropdown behavior.
			builder.AddMarkupContent(21,
				"<button class=\"btn btn-primary dropdown-toggle\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"><span><i class=\"bi bi-gear\"></i> Aktion</span></button>");
			builder.OpenElement(22, @"ul");
			builder.AddAttribute(23, @"class", @"dropdown-menu");

			builder.OpenElement(24, @"li");
			builder.OpenElement(25, @"a");
			builder.AddAttribute(26, @"class", @"dropdown-item");
			builder.AddAttribute(27, @"onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSendFiles));
			builder.AddContent(28, @"Dateien senden");
			builder.CloseElement();
			builder.CloseElement();

			// A divider separates sending from the local folder and delete actions.
			builder.AddMarkupContent(29, "<li><hr class=\"dropdown-divider\"></li>");

			builder.OpenElement(30, @"li");
			builder.OpenElement(31, @"a");
			builder.AddAttribute(32, @"class", @"dropdown-item");
			builder.AddAttribute(33, @"onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnOpenFolder));
			builder.AddContent(34, @"Ordner öffnen");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(35, @"li");
			builder.OpenElement(36, @"a");
			builder.AddAttribute(37, @"class", @"dropdown-item");
			builder.AddAttribute(38, @"onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDeleteFiles));
			builder.AddContent(39, @"Dateien löschen");
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
