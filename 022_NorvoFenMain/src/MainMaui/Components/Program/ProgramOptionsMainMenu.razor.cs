using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Developer;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;
using NorvoFen.Main.MainMaui.Components.Program.ProgramOptions;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.RuntimeBase.Localizations;

namespace NorvoFen.Main.MainMaui.Components.Program;

/// <summary>
/// The programm-options-main-menu component
/// </summary>
public class ProgramOptionsMainMenu : MainComponentRootPanelsBase
{
	/// <summary>
	/// Occurs when the licenses should be shown
	/// </summary>
	private void ExecuteLicenses()
	{
		this.doExecuteOnlineCommand("UsedLicenses");
	}

	/// <summary>
	/// Occurs when the copyright should be shown
	/// </summary>
	private void ExecuteCopyright()
	{
		this.doExecuteOnlineCommand("About");
	}

	/// <summary>
	/// Does the online command
	/// </summary>
	private void doExecuteOnlineCommand(string command)
	{
		// The online command is queued on the idle processor with a "Programm-Seite" label, so the
		// click returns at once and the command runs later on the host.
		MainHost.Instance.IdleQueueProcessor.Add("Programm-Seite: '" + command + "'.", () =>
																						{
																							MainHost.Instance.ExecuteOnlineCommand(command);
																						});
	}

	/// <summary>
	/// Gets the Event Callback to close this component
	/// </summary>
	[Parameter]
	public EventCallback WantCloseMe
	{
		get;
		set;
	}

	/// <summary>
	/// Gets the Event Callback to rebuild the navigation main menu
	/// </summary>
	[Parameter]
	public EventCallback WantRebuildNavigationMainMenu
	{
		get;
		set;
	}

	/// <summary>
	/// The context of the main form
	/// </summary>
	[Inject]
	private MainFormContext Context
	{
		get;
		set;
	}

	/// <summary>
	/// Occurs when this component should be closed
	/// </summary>
	private async Task CloseMe()
	{
		await this.WantCloseMe.InvokeAsync();
	}

	/// <summary>
	/// Occurs when the 'edit settings' as to be executed
	/// </summary>
	private void EditSettings()
	{
		// The whole settings flow runs as a single asynchronous idle-queue entry, so the close
		// actions, the restart question and the navigation rebuild all come after the modal has
		// closed.
		MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Seite: Einstellungen", async () =>
																		{
																		    //----
																		    // Check state, maybe something need to be apply and invoked
																		    //----
																			var devModeBefore = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();

																		    //----
																		    // Now Show ProgramOptions-Component as modal, and NotifyBars etc can work, until modal is closed
																		    //----
																			var dlgResult = await ProgramOptionsComponentHelper.ShowProgrammOptionsComponent(this.Modal);

																		    //----
																		    // If ProgramOptions-Component  was confirmed, maybe invokable actions are stored
																		    // these should be callable (after modale is closed...)
																		    //----
																		    if (dlgResult?.Confirmed == true)
																			{
																				// Close actions run only when the dialog was
																				// confirmed and returned a
																				// ProgramOptionsComponentResult; a cancelled dialog,
																				// a null result, other data, or a null or empty list
																				// runs nothing.
																				if (dlgResult.Data is ProgramOptionsComponentResult result)
																				{
																					if (result.DialogCloseActions != null)
																					{
																						if (result.DialogCloseActions.Count > 0)
																						{
																							// The actions are awaited one at a time, in list
																							// order, on the UI thread, so each one finishes
																							// before the next starts.
																							await this.Context.MainForm.InvokeOnUiThread(async () =>
																																			{
																																				foreach (var item in result.DialogCloseActions)
																																				{
																																					await item();
																																				}
																																			});
																						}
																					}
																				}
																			}

																		    //----
																		    // maybe the user changed something, that needs restart?
																		    //----
																			if (dlgResult?.Confirmed == true)
																			{
																				// The restart question is put on the idle queue as a
																				// separate entry instead of being asked here, so it
																				// comes after this entry, and therefore after the
																				// close actions, has finished.
																				if ((dlgResult.Data is ProgramOptionsComponentResult result) && (result.NeedAskRestart))
																				{
																					MainHost.Instance.IdleQueueProcessor.Add("ProgramOptionsMainMenu, AskRestart.", () =>
																																	{
																																		MainFormLoggingHelper.AskRestart(MainHost.Instance.ApplicationContext?.MainForm);
																																	});
																				}
																			}

																		    //----
																		    // Developer-Mode: If the developer-mode was switched on or off, maybe we need to rebuild the navigation
																		    //----
																			var devModeInAfter = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();
																			// The navigation menu is rebuilt only when the
																			// developer menu visibility actually changed during
																			// the dialog; if it is unchanged, nothing is
																			// invoked.
																			if (devModeBefore != devModeInAfter)
																			{
		                                                                        await this.WantRebuildNavigationMainMenu.InvokeAsync();
																			}
																		});
	}

	/// <summary>
	/// Occurs when the licensing-wizard should be shown
	/// </summary>
	private void ShowLicensingWizard()
	{
		// The license dialog is also opened from the idle queue, so the click handler returns
		// before the dialog appears.
		MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Seite: Lizenzierung", async () =>
																		{
																			await LicensingController.ShowLicenseDialog(this.Modal);
																		});
	}

	/// <inheritdoc />
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		if (Visible)
		{
			__builder.OpenElement(0, "div");
			__builder.AddAttribute(1, "id", "zp-settings");
			__builder.OpenElement(2, "div");
			__builder.AddAttribute(3, "id", "zp-breadcrumb");
			__builder.OpenElement(4, "div");
			__builder.OpenElement(5, "a");
			__builder.AddAttribute(6, "class", "zp-close");
			__builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.CloseMe()));
			__builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
			__builder.CloseElement();
			__builder.AddMarkupContent(9, "<span>Programm</span>");
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.AddMarkupContent(10, "\n\t\t");
			__builder.OpenElement(11, "div");
			__builder.AddAttribute(12, "id", "zp-content");
			__builder.AddAttribute(13, "class", "zp-scrollbar");
			__builder.OpenElement(14, "div");
			__builder.AddAttribute(15, "class", "pb-5");
			// The About component is placed inside the panel, above the buttons, with no
			// parameters passed to it.
			__builder.OpenComponent<About>(16);
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.AddMarkupContent(17, "\n            ");
			__builder.OpenElement(18, "div");
			__builder.AddAttribute(19, "class", "zp-column");
			__builder.AddAttribute(20, "style", "max-width: 240px;");
			__builder.OpenElement(21, "a");
			__builder.AddAttribute(22, "class", "btn btn-primary text-start");
			__builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EditSettings));
			__builder.AddMarkupContent(24, "<i class=\"bi bi-wrench\"></i>Einstellungen");
			__builder.CloseElement();
			__builder.AddMarkupContent(25, "\n                ");
			__builder.OpenElement(26, "a");
			__builder.AddAttribute(27, "class", "btn btn-primary text-start");
			__builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowLicensingWizard));
			__builder.AddMarkupContent(29, "<i class=\"bi bi-file-lock\"></i>Lizenznummer aktivieren");
			__builder.CloseElement();
			__builder.AddMarkupContent(30, "\n\t\t\t\t");
			// The manual-updating start button is a component of its own, so its behaviour lives
			// there and not in this panel.
			__builder.OpenComponent<ManualUpdatingStartButtonComponent>(31);
			__builder.CloseComponent();
			__builder.CloseElement();
			__builder.CloseElement();
			__builder.CloseElement();
		}
	}
}
