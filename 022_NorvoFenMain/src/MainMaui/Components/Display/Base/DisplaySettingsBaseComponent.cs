using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Base;

namespace NorvoFen.Main.MainMaui.Components.Display.Base;

/// <summary>
/// Marker base for display-settings components; it adds nothing to RalvenorComponentBase.
/// </summary>
public abstract class DisplaySettingsBaseComponent : RalvenorComponentBase
{
	protected DisplaySettingsBaseComponent()
	{
	}
}
