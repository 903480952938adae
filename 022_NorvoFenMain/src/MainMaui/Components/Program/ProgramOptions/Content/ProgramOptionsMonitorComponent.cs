using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.Main.AppHost;
using MoreLinq;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using ZetaShortPaths;

#pragma warning disable CA1056, CA1054, CA1508


namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

/// <summary>
/// Settings page for the tray helper: edits stay in fields until SaveChangesAsync writes them back,
/// so leaving the page without saving changes nothing.
/// </summary>
public sealed class ProgramOptionsMonitorComponent : RalvenorComponentBase
{
	#region Properties

	[Inject]
	private MainFormContext Context { get; set; } = default!;
	
	/// <summary>
	/// Hole
	///	 * die Liste der Projekte, die vom integrierten Task Manager (TaskBarBuddy) überwacht werden.
	/// </summary>
	private List<ProjectToMonitorModel> data = [];

	/// <summary>
	/// Hole
	/// * den aktuellen Status des integrierten Task Managers (TaskBarBuddy) (Überwachung aktiv) oder nicht.
	/// </summary>
	private bool isMonitoringActive;

	/// <summary>
	/// Hole
	/// * den Status des integrierten Task Managers (TaskBarBuddy) (Überwachung aktiv) oder nicht beim Laden.
	/// </summary>
	private bool initiallyIsMonitoringActive;

	/// <summary>
	/// Hole oder setze
	/// * die Liste der ausgewählten Projekte.
	/// </summary>
	private List<ProjectToMonitorModel> selectedValues = [];


	/// <summary>
	/// Hole oder setze
	/// * die DevExpress Blazor Listbox zum aktualisieren, wenn die Checkbox für das Aktivieren/Deaktiviren der Überwachung gesetzt wird.
	/// </summary>
	private DxListBox<ProjectToMonitorModel, ProjectToMonitorModel>? listBox;

	#endregion Properties

	
	/// <summary>
	/// Repräsentiert ein zu beobachtendes Projekt.
	/// </summary>
	private sealed class ProjectToMonitorModel
	{
		public string Name { get; set; } = default!;
		public required string Path { get; init; }
		public required string Description { get; init; }
		public required string DescriptionWithFormatting { get; init; }
	}

	/// <summary>
	/// Hole oder setze
	/// * die Checkbox, ob diese überwacht werden sollen.
	/// </summary>
	private bool isMonitoringActiveProp
	{
		get => isMonitoringActive;
		set
		{
			isMonitoringActive = value;
			// Switching the list box enabled state right away keeps the project list greyed out
			// while watching is off.
			updateUi();
		}
	}

	/// <summary>
	/// Hole oder setze die ausgewählten Werte als Enumerable.
	/// </summary>
	private IEnumerable<ProjectToMonitorModel> selectedValuesEnumerable
	{
		get => selectedValues;
		// Copied to a list because the list box hands over an enumerable that may be lazy or
		// reused.
		set => selectedValues = value.ToList();
	}

	/// <summary>
	/// * Aktualisieren der UI abhängig von den Werten
	/// </summary>
	private void updateUi()
	{
		// The reference is captured only once the list box has rendered, so it can still be null
		// here.
		if (listBox != null)
			listBox.Enabled = isMonitoringActive;
	}


	#region life-cycle
	
	protected override async Task OnInitializedAsync()
	{
		fillData();
		isMonitoringActive = TbbGlobalHelper.UseTbb;
		// Kept to detect on save whether the helper process must be started or stopped.
		initiallyIsMonitoringActive = isMonitoringActive;

		await base.OnInitializedAsync();
		// Runs after the first render has not yet captured the list box, so here it is usually a
		// no-op; the setter path covers later toggles.
		updateUi();
	}
	#endregion life-cycle



	/// <summary>
	/// * Laden der Daten für die ListBox.
	/// </summary>
	private void fillData()
	{
		// Rebuilt from scratch on each call so entries are never duplicated.
		data = [];

		WebProjectHelper wph = new();
		string[] aptm = TbbWebProjectHelper.AllProjectsToMonitor;
		// The null-conditional call tolerates a missing stored list; the page then shows the
		// empty-data message.
		aptm?.ForEach(tag =>
		{
			ZspFileOrDirectoryInfo path = new(tag);
			bool exists = path.SafeExists();
			string description = wph.IntelliGetWebProjectName(path) ?? string.Empty;
			// Falls back to the raw stored path when no project name is found, so every entry has
			// a non-empty label.
			if (string.IsNullOrWhiteSpace(description))
				description = tag;

			var mptm = new ProjectToMonitorModel
			{
				Name = WebProjectHelper.NormalizeWebProjectPath(path),
				Path = tag,
				Description = description,
				DescriptionWithFormatting = exists ? description : description + " ⚠️"
			};
			data.Add(mptm);
		});

		// Sorted by the shown description, ignoring case, so the list order follows what the user
		// reads rather than the stored paths.
		data.Sort((x, y) => ZspExtensions.CompareNoCase(x.Description, y.Description));

		// Every listed project starts out selected, so saving without touching the list keeps the
		// stored set; deselecting one drops it from the stored list on save.
		selectedValues = [..data];
	}

	#region Abspeichern
	

	/// <summary>
	/// Abspeichern der Eingaben.
	///
	/// Database-Support: NONE - TaskBarBuddy settings are user preferences, not catalog data
	/// </summary>
	public async Task SaveChangesAsync()
	{
		// The project list is written even when watching is off, so the selection survives turning
		// it off and on again.
		TbbWebProjectHelper.AllProjectsToMonitor = selectedValues.Select(d => d.Path).ToArray();

		// The process is started or stopped only when the switch changed, so saving with watching
		// already on does not restart it.
		if (initiallyIsMonitoringActive != isMonitoringActive)
		{
			if (isMonitoringActive)
				TbbProcessHelper.EnsureStarted();
			else
				TbbProcessHelper.EnsureStopped();
		}

		// Written after the process change, mirroring the new switch state.
		TbbGlobalHelper.UseTbb = isMonitoringActive;

		await Task.CompletedTask; // <-- Task.CompletedTask instead of Task.Delay, because we want this synchronous
	}

	/// <summary>
	/// Ausführen der Online-Dokumentation.
	/// </summary>
	private void ExecuteDocumentation()
	{
		// Queued for idle time rather than run inside the click handler.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Dokumentation ProjectsMonitorWithTaskBarBuddy.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("ProjectsMonitorWithTaskBarBuddy", null);
		});
	}

	#endregion Abspeichern

	#region Darstellung

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Schalter für die Überwachung.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-3");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", "isMonitoringActiveProp");
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", "isMonitoringActiveProp");
		builder.AddComponentParameter(12, "Value", isMonitoringActiveProp);
		builder.AddComponentParameter(13, "ValueChanged",
			EventCallback.Factory.Create<bool>(this, value => { isMonitoringActiveProp = value; }));
		builder.AddComponentParameter(14, "ValueExpression",
			(Expression<Func<bool>>)(() => isMonitoringActiveProp));
		builder.CloseComponent();
		builder.AddMarkupContent(15, "\n\t\t    Zustand folgender Projekte überwachen\n\t    ");
		builder.CloseElement();
		builder.AddMarkupContent(16, "\n\t    ");
		builder.OpenElement(17, "i");
		builder.AddAttribute(18, "class", "ps-2 text-info bi bi-info-circle");
		builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteDocumentation));
		builder.AddAttribute(20, "title", "Dokumentation");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(21, "\n\n");

		// Liste der zu überwachenden Projekte.
		builder.OpenComponent<DxListBox<ProjectToMonitorModel, ProjectToMonitorModel>>(22);
		builder.AddComponentParameter(23, "Data", data);
		builder.AddComponentParameter(24, "TextFieldName", "DescriptionWithFormatting");
		builder.AddComponentParameter(25, "SelectionMode", ListBoxSelectionMode.Multiple);
		builder.AddComponentParameter(26, "ShowCheckboxes", true);
		builder.AddComponentParameter(27, "Values", selectedValuesEnumerable);
		builder.AddComponentParameter(28, "ValuesChanged",
			EventCallback.Factory.Create<IEnumerable<ProjectToMonitorModel>>(this, values => { selectedValuesEnumerable = values; }));
		builder.AddComponentParameter(29, "ValuesExpression",
			(Expression<Func<IEnumerable<ProjectToMonitorModel>>>)(() => selectedValuesEnumerable));
		builder.AddComponentParameter(30, "EmptyDataAreaTemplate",
			(RenderFragment<ListBoxEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(31, "span");
				emptyBuilder.AddContent(32, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
				emptyBuilder.CloseElement();
			}));
		// Captures the list box instance so updateUi can enable or disable it directly.
		builder.AddComponentReferenceCapture(33, component => listBox = component as DxListBox<ProjectToMonitorModel, ProjectToMonitorModel>);
		builder.CloseComponent();
	}

	#endregion Darstellung
}
