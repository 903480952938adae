/*
 * Renders the help panel of the main menu, only while Visible is set. The panel has a close link,
 * which asks the parent through WantCloseMe, and buttons for the introduction, the online manual,
 * shortcuts, the community forum, the support center, remote support and support information. The
 * introduction and the online commands are queued on the host's idle queue, while the shortcut,
 * remote support and support information dialogs are awaited directly with the base class's Modal.
 * A NotifyBar test button appears only when a persisted flag was set when the component
 * initialized.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Internal;
using DevExpress.Utils.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Sections;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.Dialogs.ManualUpdating;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Extended.ModalDialogs;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.FileHistory;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.Components.Program.DebugExceptionRecord;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;
using NorvoFen.Main.MainMaui.Components.Program.ProgramOptions;
using NorvoFen.Main.MainMaui.Components.Program.RemoteSupport;
using NorvoFen.Main.MainMaui.Components.Program.ShortcutsList;
using NorvoFen.Main.MainMaui.Components.Program.SupportInformation;
using NorvoFen.RuntimeApp;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.RuntimeBase.Localizations;

namespace NorvoFen.Main.MainMaui.Components.Program;

/// <summary>
/// The helps-options-main-menu component
/// </summary>
public class HelpOptionsMainMenu : MainComponentRootPanelsBase
{
	/// <summary>
	/// Do we allow NotifyBar tests?
	/// </summary>
	private bool allowNotifyBarTest;

	/// <inheritdoc/>
	protected override Task OnInitializedAsync()
	{
		// The flag is read only here, once per component instance, so changing the persisted
		// "allowNotifyBarTests" value shows or hides the test button only after the component
		// initializes again.
		this.allowNotifyBarTest = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("allowNotifyBarTests"));

		// Delegating keeps the initialization of MainComponentRootPanelsBase running after the
		// flag is set.
		return base.OnInitializedAsync();
	}

	/// <summary>
	/// Occurs when the introduction should be shown
	/// </summary>
	private void ShowIntroductionForm()
	{
		// The click handler only enqueues the work and returns at once; the German text labels the
		// queued item, and the introduction opens later when the idle queue runs it.
		MainHost.Instance.IdleQueueProcessor.Add("Hilfe-Seite: Einführung in NorvoFen Desktop", () =>
																									{
																										FirstStartIntroduction.FirstStartIntroductionComponentHelper.ShowFirstStartIntroductionComponent(this.Modal);
																									});
	}

	/// <summary>
	/// Occurs when the 'Remote Support' should be executed
	/// </summary>
	private async Task ExecuteRemoteSupport()
	{
		// Unlike the online commands, this dialog is awaited inside the click handler instead of
		// being queued.
		await RemoteSupportDownloadComponentHelper.ShowRemoteSupportComponent(this.Modal);
	}

	/// <summary>
	/// Occurs when the 'Support Forum' should be executed
	/// </summary>
	private void ExecuteSupportForum()
	{
		// The command key is passed unchanged to the host, so it must match a key that
		// MainHost.ExecuteOnlineCommand understands.
		this.doExecuteOnlineCommand("SupportForum");
	}

	/// <summary>
	/// Occurs when the 'Support' should be executed
	/// </summary>
	private void ExecuteSupport()
	{
		this.doExecuteOnlineCommand("Support");
	}

	/// <summary>
	/// Occurs when the 'Online Manual' should be executed
	/// </summary>
	private void ExecuteOnlineManual()
	{
		this.doExecuteOnlineCommand("OnlineManual");
	}

	/// <summary>
	/// Occurs when the 'Shortcuts' should be shown
	/// </summary>
	private async Task ShowShortcutsList()
	{
		// Awaited directly, so the click handler's task finishes only when the shortcut list
		// helper's task completes.
		await ShortcutsListComponentHelper.ShowShortcutsListComponent(this.Modal);
	}

	/// <summary>
	/// Does the online command
	/// </summary>
	private void doExecuteOnlineCommand(string command)
	{
		// The label embeds the command, so "Support" gives the label "Hilfe-Seite: 'Support'.";
		// the lambda captures the command for the later run.
		MainHost.Instance.IdleQueueProcessor.Add("Hilfe-Seite: '" + command + "'.", () =>
																					{
																						// Runs on the idle queue after
																						// doExecuteOnlineCommand has returned, so exceptions
																						// from here do not reach the click handler.
																						MainHost.Instance.ExecuteOnlineCommand(command);
																					});
	}

	/// <summary>
	/// Occurs when the 'Execute test' should be executed
	/// </summary>
	private async Task ExecuteTest()
	{
		// Builds a throwaway bar for testing: the "N" Guid format gives 32 hex digits without
		// hyphens, so every click gets a new UniqueID and a new bar. Random.Shared.Next(3) returns
		// only 0, 1 or 2, so the Info arm of the switch is never picked. The text carries the
		// current tick count to tell bars apart.
		await this.NotifyBarService.ShowNotifyBar(new NotifyBarShowInfo()
													{
														UniqueID = $"Test-{Guid.NewGuid():N}",
														CssInfo = (Random.Shared.Next(3)) switch
																	{
																		0 => NotifyBarKnownCssInfos.Success,
																		1 => NotifyBarKnownCssInfos.Warning,
																		2 => NotifyBarKnownCssInfos.Danger,
																		_ => NotifyBarKnownCssInfos.Info,
																	},
														Text = $"Test {DateTime.Now.Ticks}",
														ShowCloseButton = true,
														RightLinkTitle = "Right Link",
														Button1Title = "Button 1",
														Button2Title = "Button 2",
														RightButtonTitle = "Right Button",
														RightLinkClick = async () =>
																			{
																				// The alert runs inside
																				// ModalRefCountGuard.GuardCallAsync, which receives
																				// the lambda and the result it returns.
																				await ModalRefCountGuard.GuardCallAsync(async () =>
																															{
																																// A fresh Guid in the title makes each alert
																																// distinguishable.
																																var result = await this.Swal.FireAsync($"Test {Guid.NewGuid()}");

																																return result;
																															});
																			},
													});
	}

	/// <summary>
	/// Occurs when the 'Support Information' should be shown
	/// </summary>
	private async Task ShowSupportInformation()
	{
		// Zeigt das Komponent  für die Support-Informationen an.
		await SupportInformationComponentHelper
			.ShowSupportInformationComponent(this.Modal);
	}

	/// <summary>
	/// Gets the Event Callback to close this component
	/// </summary>
	[Parameter]
	public EventCallback WantCloseMe
	{
		// Set by the parent component; invoking an EventCallback that has no delegate does
		// nothing, so without a parent handler the close link has no effect.
		get;
		set;
	}

	/// <summary>
	/// The context of the main form
	/// </summary>
	[Inject]
	private MainFormContext Context
	{
		// Provided through dependency injection when the component is created.
		get;
		set;
	}

	/// <summary>
	/// Occurs when this component should be closed
	/// </summary>
	private async Task CloseMe()
	{
		// The component does not hide itself; closing depends entirely on the parent's handler.
		await this.WantCloseMe.InvokeAsync();
	}

	/// <inheritdoc />
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		// When Visible is false nothing is emitted at all.
		if (Visible)
		{
			// Each sequence number is fixed for its position in the code and Blazor's diffing
			// relies on that. New elements need new, increasing numbers and must not renumber the
			// existing ones.
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "id", "zp-settings");
			__builder.OpenElement(2, "div");
			__builder.AddAttribute(3, "id", "zp-breadcrumb");
			__builder.OpenElement(4, "div");
			__builder.OpenElement(5, "a");
			__builder.AddAttribute(6, "class", "zp-close");
			// The lambda returns the Task of CloseMe, so the event callback awaits it and
			// re-renders afterwards.
			__builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.CloseMe()));
			__builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
			__builder.CloseElement();
			__builder.AddMarkupContent(9, "<span>Hilfe</span>");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(10, "\n\t\t");
			__builder.OpenElement(11, "div");
			__builder.AddAttribute(12, "id", "zp-content");
			__builder.AddAttribute(13, "class", "zp-scrollbar");
			__builder.AddMarkupContent(14, "<h1>Wie können wir Sie unterstützen?</h1>\n            ");
			__builder.OpenElement(15, "div");
			__builder.AddAttribute(16, "class", "zp-grid pt-3");
			__builder.OpenElement(17, "div");
			__builder.AddAttribute(18, "class", "zp-column");
			__builder.AddMarkupContent(19, "<h2>Dokumentation</h2>\n                    ");
			__builder.OpenElement(20, "a");
			__builder.AddAttribute(21, "class", "btn btn-primary text-start");
			// A void method group; the callback runs it synchronously and then triggers a
			// re-render.
			__builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowIntroductionForm));
			__builder.AddMarkupContent(23, "<i class=\"bi bi-person-workspace\"></i>Programmeinführung anzeigen");
			__builder.CloseElement();
			__builder.AddMarkupContent(24, "\n\t\t\t\t\t");
			__builder.OpenElement(25, "a");
			__builder.AddAttribute(26, "class", "btn btn-primary text-start");
			__builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOnlineManual));
			__builder.AddMarkupContent(28, "<i class=\"bi bi-journal-text\"></i>Handbuch");
			__builder.CloseElement();
			__builder.AddMarkupContent(29, "\n                    ");
			__builder.OpenElement(30, "a");
			__builder.AddAttribute(31, "class", "btn btn-primary text-start mb-3");
			__builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.ShowShortcutsList()));
			__builder.AddMarkupContent(33, "<i class=\"bi bi-keyboard\"></i>Tastenkombinationen");
			__builder.CloseElement();
			// Sequence numbers 34 to 37 stay reserved for this optional button whether or not it
			// is rendered, so the numbering after it does not shift.
			if (this.allowNotifyBarTest)
			{
				__builder.OpenElement(34, "a");
				__builder.AddAttribute(35, "class", "btn btn-primary text-start mt-3");
				__builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.ExecuteTest()));
				__builder.AddMarkupContent(37, "<i class=\"bi bi-award\"></i>Test NotifyBar");
				__builder.CloseElement();
			}
			// Closes the documentation column; the test button, if rendered, therefore sits at its
			// end.
			__builder.CloseElement();
			__builder.AddMarkupContent(38, "\n\n                ");
			__builder.OpenElement(39, "div");
			__builder.AddAttribute(40, "class", "zp-column");
			// The inline width limit applies only to the free support column.
			__builder.AddAttribute(41, "style", "max-width: 240px;");
			__builder.AddMarkupContent(42, "<h2>Kostenloser Support</h2>\n                    ");
			__builder.OpenElement(43, "a");
			__builder.AddAttribute(44, "class", "btn btn-primary text-start");
			__builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteSupportForum));
			__builder.AddMarkupContent(46, "<i class=\"bi bi-person-lines-fill\"></i>Community-Forum anzeigen");
			__builder.CloseElement();
			__builder.AddMarkupContent(47, "\n                    ");
			// Static markup, emitted as text and not as tracked elements.
			__builder.AddMarkupContent(48, "<p>In unserem Community-Forum erhalten Sie kostenlose Hilfe von unserem Support-Team und anderen engagierten Anwendern.</p>");
			__builder.CloseElement();
			__builder.AddMarkupContent(49, "\n\n                ");
			__builder.OpenElement(50, "div");
			__builder.AddAttribute(51, "class", "zp-column");
			__builder.AddMarkupContent(52, "<h2>Premium-Support</h2>\n                    ");
			__builder.OpenElement(53, "a");
			__builder.AddAttribute(54, "class", "btn btn-primary text-start");
			__builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteSupport));
			__builder.AddMarkupContent(56, "<i class=\"bi bi-telephone\"></i>Supportcenter anzeigen");
			__builder.CloseElement();
			__builder.AddMarkupContent(57, "\n                    ");
			__builder.OpenElement(58, "a");
			__builder.AddAttribute(59, "class", "btn btn-primary text-start");
			// ExecuteRemoteSupport returns a Task, so the callback awaits the remote support
			// dialog.
			__builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteRemoteSupport));
			__builder.AddMarkupContent(61, "<i class=\"bi bi-cast\"></i>Fernwartung");
			__builder.CloseElement();
			__builder.AddMarkupContent(62, "\n                    ");
			__builder.OpenElement(63, "a");
			__builder.AddAttribute(64, "class", "btn btn-primary text-start");
			__builder.AddAttribute(65, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.ShowSupportInformation()));
			__builder.AddMarkupContent(66, "<i class=\"bi bi-person-vcard\"></i>Support-Informationen");
			__builder.CloseElement();
			// The four closes end, in order, the premium support column, the grid, the content
			// area and the outer settings container opened at the start.
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
	}
}
