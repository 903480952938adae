/*
 * Takes the shared wizard model as its only parameter for its markup; adds no behaviour.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

public sealed partial class SqlServerProjectMoveFinishedErrorComponent : RalvenorComponentBase
{
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }
}
