/*
 * Renders the first wizard step: a radio group that picks the move target, bound to the shared
 * wizard model, plus a line naming the current source database type. TargetType reads and writes
 * Model.TargetType and falls back to SqlServer when no model is set. On an actual change, it
 * notifies the outer wizard through NeedUpdateUi so the wizard can refresh its footer buttons.
 * Which options appear, and with which flag, depends on the model's CanSelectSqlServer and
 * CanSelectSqlCe.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

/// <summary>
/// Zeigt den Startschritt der Wizard-Komponente mit der Zielauswahl.
/// </summary>
public sealed class SqlServerProjectMoveWelcomeComponent : RalvenorComponentBase
{
	/// <summary>
	/// Das gemeinsame Modell des Projektumzugs.
	/// </summary>
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }

	/// <summary>
	/// Wird nach direkter Radiobutton-Interaktion aufgerufen, damit der äußere Wizard
	/// seine Footerbuttons nicht mehr nur über ein freies Render-Token aktualisiert,
	/// sondern als normalen Parametersatz an die Footer-Komponente übergibt.
	/// </summary>
	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	/// <summary>
	/// Das ausgewählte Umzugsziel.
	/// </summary>
	private SqlServerProjectMoveTargetType TargetType
	{
		// Without a model, the getter reports SqlServer while the setter ignores writes. The radio
		// group then reflects SqlServer but cannot change anything.
		get => Model?.TargetType ?? SqlServerProjectMoveTargetType.SqlServer;
		set
		{
			// Writing the current value again returns early, so clicking the already checked radio
			// does not raise NeedUpdateUi.
			if (Model is null || Model.TargetType == value)
			{
				return;
			}

			Model.TargetType = value;
			// The callback task is discarded because a property setter cannot await it. The model
			// is already updated by the time the wizard is notified.
			_ = NeedUpdateUi.InvokeAsync();
		}
	}

	/// <summary>
	/// Der Anzeigetext für die aktuell verwendete Datenbankart.
	/// </summary>
	private string CurrentDatabaseTypeText => Model?.SourceDatabaseType switch
	{
		WebDatabaseType.SqlServer => "Microsoft SQL Server",
		WebDatabaseType.SqlCe => "Microsoft SQL Server CE",
		_ => "unbekannt"
	};

	/// <summary>
	/// Zeichnet die Zielauswahl mit den verfügbaren SQL-Zielen.
	/// </summary>
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		#nullable disable
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "class", "d-flex flex-column h-100");
		__builder.OpenElement(2, "div");
		__builder.AddAttribute(3, "class", "flex-grow-1");
		__Blazor.NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content.SqlServerProjectMoveWelcomeComponent.TypeInference.CreateInputRadioGroup_0<SqlServerProjectMoveTargetType>(__builder, 4, 5,
			TargetType, 6,
			Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SqlServerProjectMoveTargetType>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => TargetType = __value, TargetType)), 7,
			() => TargetType, 8,
			new Microsoft.AspNetCore.Components.RenderFragment((__builder2) =>
			{
				// The SQL Server option is omitted unless CanSelectSqlServer is true, and a null
				// model counts as false. If it is omitted while TargetType is SqlServer, no radio
				// button appears checked.
				if (Model?.CanSelectSqlServer ?? false)
				{
					__builder2.OpenElement(9, "div");
					__builder2.AddAttribute(10, "class", "form-check pb-2");
					__Blazor.NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content.SqlServerProjectMoveWelcomeComponent.TypeInference.CreateInputRadio_1<SqlServerProjectMoveTargetType>(__builder2, 11, 12, "SqlServerProjectMoveTargetSqlServer", 13, "form-check-input", 14, "radio", 15, SqlServerProjectMoveTargetType.SqlServer, 16, "off");
					__builder2.AddMarkupContent(17, "\r\n\t\t\t\t\t");
					__builder2.AddMarkupContent(18, "<label class=\"form-check-label\" for=\"SqlServerProjectMoveTargetSqlServer\">\r\n\t\t\t\t\t\tIn Microsoft-SQL-Server-Datenbank verschieben\r\n\t\t\t\t\t</label>");
					__builder2.CloseElement();
				}

				__builder2.OpenElement(19, "div");
				__builder2.AddAttribute(20, "class", "form-check pb-2");
				// Unlike the SQL Server option, this one is always rendered. The flag passed with
				// it is true unless CanSelectSqlCe is exactly true, so a null model and a false
				// flag both set it.
				__Blazor.NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content.SqlServerProjectMoveWelcomeComponent.TypeInference.CreateInputRadio_2<SqlServerProjectMoveTargetType>(__builder2, 21, 22, "SqlServerProjectMoveTargetSqlCe", 23, "form-check-input", 24, "radio", 25, SqlServerProjectMoveTargetType.SqlCe, 26, (Model?.CanSelectSqlCe != true), 27, "off");
				__builder2.AddMarkupContent(28, "\r\n\t\t\t\t");
				__builder2.AddMarkupContent(29, "<label class=\"form-check-label\" for=\"SqlServerProjectMoveTargetSqlCe\">\r\n\t\t\t\t\tIn Microsoft-SQL-Server-CE-Datenbank verschieben\r\n\t\t\t\t</label>");
				__builder2.CloseElement();
			}));
		__builder.CloseElement();
		__builder.AddMarkupContent(30, "\r\n\r\n\t");
		__builder.OpenElement(31, "div");
		__builder.AddAttribute(32, "class", "text-muted");
		__builder.AddMarkupContent(33, "\r\n\t\tDatenbank ist zurzeit ");
		// SqlServer and SqlCe map to display names. Any other value, including a null model, shows
		// "unbekannt".
		__builder.AddContent(34, CurrentDatabaseTypeText);
		__builder.AddMarkupContent(35, ".\r\n\t");
		__builder.CloseElement();
		__builder.CloseElement();
		#nullable restore
	}
}
