/*
 * Final outcome of the wizard: the import controller's result, which may be null, and whether the
 * user chose to open an existing project instead.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
#nullable enable

namespace NorvoFen.Main.Websites.UI.Importing
{
	public sealed class WebsiteImportWizardComponentResult
	{
		public WebProjectImportResult? Result { get; set; }
		public bool WantOpen { get; set; }
	}
}
