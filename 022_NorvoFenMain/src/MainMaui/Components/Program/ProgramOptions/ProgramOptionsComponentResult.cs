/*
 * Data returned on OK: whether to ask for a restart or reload the menu, plus deferred close
 * actions gathered from the actions tab.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions;

public sealed class ProgramOptionsComponentResult
{
	public bool NeedAskRestart { get; set; }
	public bool NeedReloadMenu { get; set; }

	public List<Func<Task>> DialogCloseActions { get; } = new List<Func<Task>>();
}
