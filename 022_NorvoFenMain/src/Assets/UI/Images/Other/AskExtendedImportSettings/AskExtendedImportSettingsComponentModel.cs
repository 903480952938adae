/*
 * Empty model type for the extended import settings component; it holds no state.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings
{
	public sealed class AskExtendedImportSettingsComponentModel
	{
	}
}
