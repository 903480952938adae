/*
 * Exposes the shared wizard model to its markup as a parameter and has no logic.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

public sealed partial class SqlServerProjectMoveFinishedSuccessComponent : RalvenorComponentBase
{
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }
}
