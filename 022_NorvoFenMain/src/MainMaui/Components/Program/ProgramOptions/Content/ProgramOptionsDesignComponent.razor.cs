/*
 * Lets the user pick a program skin from every ProducerSkinType value, preselecting the current
 * one. The skin read at initialization is the baseline. NeedAskRestart and SaveChangesAsync both
 * compare the selection against it, and only a differing selection switches the skin. A separate
 * command queues an online command to show more theme information.
 */
#region Using directives

using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Components;

using Zeta.VoyagerLibrary.Core.Tools.Text;

using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#endregion

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;

public sealed partial class ProgramOptionsDesignComponent : RalvenorComponentBase {
	#region Private methods

	protected override async Task OnInitializedAsync() {
		fillData();
		await base.OnInitializedAsync();
	}

	private List<DesignModeModel> data = new();

	private void fillData() {
		// One entry per enum value, in enum order; the name falls back to ToString when no
		// description is found.
		var skinTypes = Enum.GetValues(typeof(ProducerSkinType));
		data = new List<DesignModeModel>();
		foreach (ProducerSkinType skinType in skinTypes) {
			data.Add(new() {
				Name = skinType.GetEnumDescription(true) ?? skinType.ToString(),
				Value = skinType
			});
		}
		initialSkinType = ProducerSkinManager.Instance.WhichSkinUnexpanded();

		// If no entry matches the current skin, Value stays null.
		Value = data.FirstOrDefault(d => d.Value == initialSkinType);
	}

	[SuppressMessage("Style", "IDE0032:Automatische Eigenschaft verwenden", Justification = "generated Razor code")]
	private DesignModeModel? Value { get; set; }

	private ProducerSkinType? initialSkinType;
	public bool NeedAskRestart {
		// For example, with initial skin X, selecting Y gives true and selecting X again gives
		// false; a null selection against a non-null baseline also gives true.
		get { return initialSkinType != Value?.Value; }
	}


	/// <summary>
	/// A null selection or an unchanged skin saves nothing.
	/// </summary>
	public async Task SaveChangesAsync() {
		if (Value != null) {
			if (initialSkinType != Value.Value) {
				// Skin switchen:
				ProducerSkinManager.Instance.SwitchSkin(Value.Value, false);
			}
		}
		await Task.CompletedTask;
	}

	#endregion

	#region Inject from application domain

	[Inject]
	private MainFormContext Context { get; set; }

	private void ShowFurtherProgramThemesInformation() {
		// The command runs later from the idle queue, not inside the click handler.
		MainHost.Instance.IdleQueueProcessor.Add(
			"Online-Command 'ProgramThemesInformation'.",
			() => {
				MainHost.Instance.ExecuteOnlineCommand("ProgramThemesInformation");
			});
	}

	#endregion

	/// <summary>
	/// Pairs display text with its enum value for the selection list.
	/// </summary>
	private sealed class DesignModeModel {
		public required string Name { get; init; }
		public required ProducerSkinType Value { get; init; }
	}
}
