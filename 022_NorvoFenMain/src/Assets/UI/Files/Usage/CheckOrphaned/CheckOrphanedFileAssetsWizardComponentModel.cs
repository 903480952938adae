using System;
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned
{
	/// <summary>
	/// Represents the view model state of the "CheckOrphanedFileAssetsWizardComponent".
	/// </summary>
	/// <remarks>
	/// This model holds the current state of the wizard (e.g. <see cref="CurrentState"/>), error information
	/// (<see cref="ProcessingException"/>, <see cref="ErrorTitle"/>, <see cref="ErrorText"/>), and collections
	/// of results (e.g. <see cref="FoundItems"/>).
	/// </remarks>
	public sealed class CheckOrphanedFileAssetsWizardComponentModel
	{
		/// <summary>
		/// Gets or sets the current state of the state machine.
		/// </summary>
		public CheckOrphanedFileAssetsWizardComponentStateMachineState CurrentState
		{
			// Chooses which content component the wizard shows: progress, results, success or
			// error.
			get; set;
		}

		/// <summary>
		/// Gets the result object of the wizard. This instance can be populated by child components.
		/// </summary>
		public CheckOrphanedFileAssetsWizardComponentResult Result { get; } = new CheckOrphanedFileAssetsWizardComponentResult();

		/// <summary>
		/// Gets or sets an exception that occurred during processing (if any).
		/// </summary>
		public Exception ProcessingException
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a title for the error jump to finished state.
		/// </summary>
		public string ErrorTitle
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a message for the error jump to finished state.
		/// </summary>
		public string ErrorText
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the collection of found asset items to display in the final results view.
		/// </summary>
		public List<CheckOrphanedFileAssetsResultItemViewModel> FoundItems { get; set; } = new List<CheckOrphanedFileAssetsResultItemViewModel>();

		/// <summary>
		/// Set by the results grid whenever the focused row changes; null when no row is focused or
		/// after that row was deleted.
		/// </summary>
		public CheckOrphanedFileAssetsResultItemViewModel SelectedItem
		{
			get; set;
		}
	}
}
