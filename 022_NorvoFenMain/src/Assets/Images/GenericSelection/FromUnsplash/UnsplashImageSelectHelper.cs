/*
 * Reads the persisted settings that decide whether Unsplash selection is offered and which page
 * the selection browser loads.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash;

using NorvoFen.BackendRuntime.Code;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

internal static class UnsplashImageSelectHelper
{
    #region Properties

    /// <summary>
    /// Passes true as the fallback, so a missing setting allows Unsplash.
    /// </summary>
    public static bool CanUseUnsplash => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("imageSelect.allowUnsplash"), true);

    public static string UnsplashSelectUrl
    {
        get
        {
            string? alternativeUrl = PersistanceHelper.RestoreValue("alternativeUnsplashSelectUrl")?.ToString();
            // A non-empty stored alternative replaces the default backend path. Either one goes
            // through placeholder expansion, and a null expansion becomes an empty string.
            string url = BackendHelper.ExpandBackendUrlPlaceholder(string.IsNullOrEmpty(alternativeUrl) ? "{BackendBaseUrl}/unsplash-select" : alternativeUrl) ?? string.Empty;

            QueryString qs = new (url);
            // Adds the current skin's short name as the theme query parameter.
            qs = qs.SetParameter("theme", ProducerSkinManager.Instance.CurrentSkin.InternalNameShort);

            return qs.AllUrl;
        }
    }

    #endregion
}
