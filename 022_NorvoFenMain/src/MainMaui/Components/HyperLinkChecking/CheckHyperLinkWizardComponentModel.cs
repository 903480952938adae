/*
 * Holds the shared state of the hyperlink-check wizard: the current state-machine step, any
 * processing error with its title and text, the two check options, the found rows with the
 * selected one, and the result read after the dialog closes.
 */
using System;
using System.Collections.Generic;

using NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking
{
	public sealed class CheckHyperLinksWizardComponentModel
	{
		public CheckHyperLinksWizardComponentStateMachineState CurrentState { get; set; }

		public Exception ProcessingException { get; set; }

		public string ErrorTitle { get; set; }
		public string ErrorText { get; set; }

		/// <summary>
		/// Both link kinds are checked unless a caller clears these flags.
		/// </summary>
		public bool CheckInternalHyperLinks { get; set; } = true;
		public bool CheckExternalHyperLinks { get; set; } = true;

		public List<CheckHyperLinksResultItemViewModel> FoundItems { get; set; } = new();
		public CheckHyperLinksResultItemViewModel? SelectedItem { get; set; }

		/// <summary>
		/// Get-only, so callers fill in its properties rather than replace it.
		/// </summary>
		public CheckHyperLinksWizardComponentResult Result { get; } = new();
	}

	public sealed class CheckHyperLinksWizardComponentResult
	{
		public bool WantGoto { get; set; }

		public int PageID { get; set; }
		public int ArticleID { get; set; }
	}
}
