using System;
using System.Threading.Tasks;

namespace NorvoFen.Main.Program.ProgramOptions.Actions
{
	/// <summary>
	/// The form the options list builds its actions in (ProgramOptionsActionToPerformHelper): the steps are named
	/// after their place in the run. preAction runs in the foreground first (a dialog, a question), action is the
	/// asynchronous background work, completeAction the synchronous background work, finalizeAction runs in the
	/// foreground afterwards (reporting); processMessage is the text shown while the background work runs.
	/// </summary>
	public sealed partial class ProgramOptionsActionToPerform
	{
		public ProgramOptionsActionToPerform(
			string name,
			Func<ProgramOptionsActionToPerformContext, Task> preAction = null,
			Func<ProgramOptionsActionToPerformContext, Task> action = null,
			Action<ProgramOptionsActionToPerformContext> completeAction = null,
			Func<ProgramOptionsActionToPerformContext, Task> finalizeAction = null,
			bool defaultDoNotRunAfterErrors = false,
			bool automaticExecute = false,
			string processMessage = null)
			: this(name, preAction, completeAction, finalizeAction, needConfirm: false, backgroundThreadActionAsync: action, progressText: processMessage)
		{
			DefaultDoNotRunAfterErrors = defaultDoNotRunAfterErrors;
			AutomaticExecute = automaticExecute;
		}

		/// <summary>Whether the action is by default not run once an earlier action of the same run failed.</summary>
		public bool DefaultDoNotRunAfterErrors { get; }

		/// <summary>Whether the action belongs to those run without being picked one by one.</summary>
		public bool AutomaticExecute { get; }
	}
}
