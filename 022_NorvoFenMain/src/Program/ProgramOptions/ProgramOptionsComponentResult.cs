/*
 * Result the options dialog returns on OK: restart and menu-reload flags plus actions to run after
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorvoFen.Main.Program.ProgramOptions;

public sealed class ProgramOptionsComponentResult
{
	public bool NeedAskRestart { get; set; }

	public bool NeedReloadMenu { get; set; }

	public List<Func<Task>> DialogCloseActions { get; } = new();
}
