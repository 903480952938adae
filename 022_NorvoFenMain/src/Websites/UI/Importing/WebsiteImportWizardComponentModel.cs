/*
 * Shared state for the import wizard's pages: the current step, every step visited so far, error
 * details from processing, the entered source and the import result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms;

using NorvoFen.Main.Websites.UI.Importing.BusinessLogic;
using NorvoFen.Main.Websites.UI.Importing.Content;
using NorvoFen.Main.Tools.GuiTools.WinForms;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;
#nullable enable

namespace NorvoFen.Main.Websites.UI.Importing
{
	public sealed class WebsiteImportWizardComponentModel
	{
		/// <summary>
		/// Each assignment also adds the state to Mounted, so that set only grows.
		/// </summary>
		public WebsiteImportWizardComponentStateMachineState CurrentState
		{
			get => _currentState;
			set
			{
				_currentState = value;
				Mounted.Add(_currentState);
			}
		}
		private WebsiteImportWizardComponentStateMachineState _currentState;
		/// <summary>
		/// The welcome page is in the set from the start, before any state is assigned.
		/// </summary>
		public HashSet<WebsiteImportWizardComponentStateMachineState> Mounted { get; } = new HashSet<WebsiteImportWizardComponentStateMachineState> {WebsiteImportWizardComponentStateMachineState.WelcomePage};
		public WebsiteImportWizardComponentResult Result { get; } = new WebsiteImportWizardComponentResult();

		public bool ProcessingError { get; set; }
		public string? ProcessingErrorTitle { get; set; }
		public string? ProcessingErrorText { get; set; }
		public Exception? ProcessingErrorException { get; set; }

		public string? UrlToImportFrom { get; set; }
		public WebsiteImportHighLevelManager.ImportResult? ImportResult { get; set; }
	}
}
