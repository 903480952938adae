/*
 * Settings returned by the extended import settings modal: resize flags with a maximum width and
 * height, plus prefix, variable and postfix text for automatic file names.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings
{
	public sealed class AskExtendedImportSettingsComponentResult
	{
		public bool WantResizeImages { get; set; }

		public bool WantSetMaxWidth { get; set; }

		public bool WantSetMaxHeight { get; set; }

		public int MaxWidth { get; set; }

		public int MaxHeight { get; set; }

		public bool AutoGenerateFileNames { get; set; }

		public string? PrefixText { get; set; }

		public string? VariableText { get; set; }

		public string? PostfixText { get; set; }
	}
}
