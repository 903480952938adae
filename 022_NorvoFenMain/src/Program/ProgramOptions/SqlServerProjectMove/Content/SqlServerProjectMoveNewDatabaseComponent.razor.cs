/*
 * Edits the new database name on the shared wizard model and notifies the parent after each real
 * change.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

public sealed partial class SqlServerProjectMoveNewDatabaseComponent : RalvenorComponentBase
{
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }
	
	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }
	
	private string NewDatabaseName
	{
		get => Model?.NewDatabaseName ?? string.Empty;
		set
		{
			if (Model is null || Model.NewDatabaseName == value)
			{
				return;
			}

			Model.NewDatabaseName = value ?? string.Empty;
			// Clearing the error text on each edit keeps an old message off a changed name.
			Model.NewDatabaseErrorText = null;

			_ = NeedUpdateUi.InvokeAsync();
		}
	}
}
