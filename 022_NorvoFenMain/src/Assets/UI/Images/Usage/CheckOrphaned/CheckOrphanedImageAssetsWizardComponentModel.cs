using System;
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned
{
	/// <summary>
	/// The state of the "CheckOrphanedImageAssetsWizardComponent" that its content components share:
	/// the current step, the error of a failed scan, the images found unused and the one focused in
	/// the results grid.
	/// </summary>
	public sealed class CheckOrphanedImageAssetsWizardComponentModel
	{
		/// <summary>Chooses which content component the wizard shows.</summary>
		public CheckOrphanedImageAssetsWizardComponentStateMachineState CurrentState
		{
			get; set;
		}

		/// <summary>The result of the wizard, filled by its content components.</summary>
		public CheckOrphanedImageAssetsWizardComponentResult Result { get; } = new CheckOrphanedImageAssetsWizardComponentResult();

		/// <summary>The exception of a failed scan; null otherwise.</summary>
		public Exception ProcessingException
		{
			get; set;
		}

		public string ErrorTitle
		{
			get; set;
		}

		public string ErrorText
		{
			get; set;
		}

		/// <summary>The images found unused, shown in the results view.</summary>
		public List<CheckOrphanedImageAssetsResultItemViewModel> FoundItems { get; set; } = new List<CheckOrphanedImageAssetsResultItemViewModel>();

		/// <summary>The row focused in the results grid; null when none is focused or it was deleted.</summary>
		public CheckOrphanedImageAssetsResultItemViewModel SelectedItem
		{
			get; set;
		}
	}
}
