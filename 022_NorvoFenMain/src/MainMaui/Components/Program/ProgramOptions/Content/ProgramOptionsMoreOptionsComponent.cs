/*
 * Shows three switches for developer settings: visibility of the developer main menu, the F12 key
 * for the WebView2 developer tools, and optional build/publish toasts. It writes them back in
 * SaveChangesAsync. OnInitializedAsync reads the current values from their helpers and keeps a
 * snapshot of the first two. NeedReloadMenu and NeedAskRestart compare against that snapshot, so
 * after editing they report whether the menu must be reloaded or a restart question shown. Until
 * SaveChangesAsync runs, changes live only in the component's fields.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Developer;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.BuildPublish.StatusIndicator;

// ReSharper disable once CheckNamespace
namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

public sealed class ProgramOptionsMoreOptionsComponent : RalvenorComponentBase
{
	#region Properties

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	/// <summary>
	/// Sichtbarkeit des Entwickler-Untermenüs
	/// </summary>
	private bool showDeveloperMenu;
	
	// Enables F12 key for WebView developer tools
	private bool enableF12DevTools;
	
	// Enables optional build/publish toasts
	private bool showOptionalBuildPublishToasts;
	
	/// <summary>
	/// Initialer Zustand im Menü-Checkbox-Zustand (Sichtbarkeit des Entwickler-Untermenüs).
	/// </summary>
	private bool initialShowDeveloperMenu;
	
	/// <summary>
	/// Initialer Zustand für die F12 entwickler-Tastenkürzel.
	/// </summary>
	private bool initialEnableF12DevTools;
	
	/// <summary>
	/// Hole, ob das Hauptmenü neu geladen werden muss.
	/// </summary>
	public bool NeedReloadMenu => showDeveloperMenu != initialShowDeveloperMenu;

	/// <summary>
	/// Hole, ob eine Neustart-Frage angezeigt werden muss.
	/// </summary>
	public bool NeedAskRestart => enableF12DevTools != initialEnableF12DevTools;

	#endregion Properties

	#region life-cycle

	protected override async Task OnInitializedAsync()
	{
		showDeveloperMenu = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();
		enableF12DevTools = DevToolsUIController.EnableF12DevTools;
		showOptionalBuildPublishToasts = BuildPublishAlertController.ShowOptionalBuildPublishToasts;
		// The snapshots must be taken after the live values are read. Before initialization both
		// fields and their snapshots are false, so both Need flags report false.
		initialShowDeveloperMenu = showDeveloperMenu;
		initialEnableF12DevTools = enableF12DevTools;
		
		await base.OnInitializedAsync();
	}
	
	#endregion life-cycle

	#region Abspeichern

	/// <summary>
	/// Abspeichern der Eingaben.
	///
	/// Database-Support: NONE - Developer settings are user preferences, not catalog data
	/// </summary>
	public async Task SaveChangesAsync()
	{
		// All three values are written every time, changed or not. The snapshots are not updated
		// here, so NeedReloadMenu and NeedAskRestart still report a change after the save.
		DeveloperOptionsHelper.SetDeveloperMainMenuVisible(showDeveloperMenu);
		DevToolsUIController.EnableF12DevTools = enableF12DevTools;
		BuildPublishAlertController.ShowOptionalBuildPublishToasts = showOptionalBuildPublishToasts;

		// Returns an already completed task, so awaiting SaveChangesAsync finishes within the same
		// call.
		await Task.CompletedTask;
	}

	#endregion Abspeichern

	#region Darstellung

	/// <summary>
	/// Builds three identical Bootstrap form-switch blocks by hand. Blazor's diffing matches frames
	/// between renders by their constant sequence numbers, so any new element needs its own fresh
	/// number and existing numbers must not be reused.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Entwicklermenü.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", "showDeveloperMenu");
		// Value, ValueChanged and ValueExpression together make up the two-way binding
		// InputCheckbox expects. The callback only sets the field, and creating it with this as
		// receiver makes the component re-render afterwards.
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", "showDeveloperMenu");
		builder.AddComponentParameter(12, "Value", showDeveloperMenu);
		builder.AddComponentParameter(13, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, value => { showDeveloperMenu = value; }));
		builder.AddComponentParameter(14, "ValueExpression",
			(Expression<Func<bool>>)(() => showDeveloperMenu));
		builder.CloseComponent();
		builder.AddMarkupContent(15, "\n\t\t\tEntwicklermenü anzeigen\n\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(16, "\n\n");

		// F12-Entwicklertools.
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "pb-2");
		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "form-check form-switch");
		builder.OpenElement(21, "label");
		builder.AddAttribute(22, "class", "form-check-label");
		builder.AddAttribute(23, "for", "enableF12DevTools");
		// Flipping this switch changes only enableF12DevTools. Its difference to
		// initialEnableF12DevTools is what NeedAskRestart reports.
		builder.OpenComponent<InputCheckbox>(24);
		builder.AddComponentParameter(25, "class", "form-check-input");
		builder.AddComponentParameter(26, "type", "checkbox");
		builder.AddComponentParameter(27, "role", "switch");
		builder.AddComponentParameter(28, "id", "enableF12DevTools");
		builder.AddComponentParameter(29, "Value", enableF12DevTools);
		builder.AddComponentParameter(30, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, value => { enableF12DevTools = value; }));
		builder.AddComponentParameter(31, "ValueExpression",
			(Expression<Func<bool>>)(() => enableF12DevTools));
		builder.CloseComponent();
		builder.AddMarkupContent(32, "\n\t\t\tWebView2-Entwicklertools mit der Taste ");
		// Added as raw markup, so the kbd tag renders as an HTML element rather than as literal
		// text.
		builder.AddMarkupContent(33, "<kbd>F12</kbd> aktivieren\n\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(34, "\n\n\n");

		// Benachrichtigungen beim Veröffentlichen.
		builder.OpenElement(35, "div");
		builder.AddAttribute(36, "class", "pb-2");
		builder.OpenElement(37, "div");
		builder.AddAttribute(38, "class", "form-check form-switch");
		builder.OpenElement(39, "label");
		builder.AddAttribute(40, "class", "form-check-label");
		builder.AddAttribute(41, "for", "showOptionalBuildPublishToasts");
		// This switch is saved like the others but has no initial snapshot. Changing it therefore
		// affects neither NeedReloadMenu nor NeedAskRestart.
		builder.OpenComponent<InputCheckbox>(42);
		builder.AddComponentParameter(43, "class", "form-check-input");
		builder.AddComponentParameter(44, "type", "checkbox");
		builder.AddComponentParameter(45, "role", "switch");
		builder.AddComponentParameter(46, "id", "showOptionalBuildPublishToasts");
		builder.AddComponentParameter(47, "Value", showOptionalBuildPublishToasts);
		builder.AddComponentParameter(48, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, value => { showOptionalBuildPublishToasts = value; }));
		builder.AddComponentParameter(49, "ValueExpression",
			(Expression<Func<bool>>)(() => showOptionalBuildPublishToasts));
		builder.CloseComponent();
		builder.AddMarkupContent(50, "\n\t\t\tBenachrichtigungen beim Veröffentlichen anzeigen\n\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	#endregion Darstellung
}
