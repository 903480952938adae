/*
 * Holds the dialog's editable values, defaulting to an empty name and project scope, plus the name
 * and folder path returned after creation.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.Main.Developer.CreateNewLayout
{
    public sealed class CreateNewLayoutComponentModel
    {
        public string Name { get; set; } = string.Empty;

        public FolderScope Scope { get; set; } = FolderScope.Project;
    }

	public sealed class CreateNewLayoutComponentResult
	{
		public string LayoutName { get; init; } = null!;

		public string LayoutFolderPath { get; init; } = null!;
	}
}
