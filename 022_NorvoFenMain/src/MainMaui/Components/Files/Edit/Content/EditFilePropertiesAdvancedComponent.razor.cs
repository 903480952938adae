/*
 * Blazor component that takes a file asset id as a parameter and gets the shared `MainFormContext`
 * injected; it declares no logic of its own.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Edit.Content;

public sealed partial class EditFilePropertiesAdvancedComponent : RalvenorComponentBase
{
	[Parameter]
	public int FileAssetId { get; set; }

	/// <summary>
	/// The context is filled by dependency injection, so `null!` only silences the nullable warning
	/// until then.
	/// </summary>
	[Inject]
	private MainFormContext Context { get; set; } = null!;
}
