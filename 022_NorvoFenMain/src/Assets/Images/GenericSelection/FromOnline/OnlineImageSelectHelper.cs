/*
 * Tells whether online image selection is enabled, read from the persisted
 * "imageSelect.allowOnline" value with true as the conversion default.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

internal static class OnlineImageSelectHelper
{
	public static bool CanUseOnlineImages => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("imageSelect.allowOnline"), defaults: true);
}
