using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The bad-URL fallback of a project folder (where an address that is not found leads, kept in its
/// name/value settings) and the folder membership of its pages.
/// </summary>
public partial class WebProjectFolder
{
    public const string BadUrlAddressKey = @"badUrlAddress";
    public const string BadUrlTargetKey = @"badUrlTarget";
    public const string BadUrlNoFollowKey = @"badUrlNoFollow";

    /// <summary>The address (an oid:// page reference or an external URL) shown for an address that is not found; null for none.</summary>
    public string? BadUrlAddress
    {
        get => DynamicSettings.TryGetValue(BadUrlAddressKey, out var v) ? v : null;
        set => setOrRemove(BadUrlAddressKey, value);
    }

    public string? BadUrlTarget
    {
        get => DynamicSettings.TryGetValue(BadUrlTargetKey, out var v) ? v : null;
        set => setOrRemove(BadUrlTargetKey, value);
    }

    public bool BadUrlNoFollow
    {
        get => DynamicSettings.TryGetValue(BadUrlNoFollowKey, out var v) && bool.TryParse(v, out var b) && b;
        set => setOrRemove(BadUrlNoFollowKey, value ? @"true" : null);
    }

    /// <summary>
    /// Puts every page below this project folder into it (ProjectFolderID): stores each page whose
    /// folder was another one; with <paramref name="forceFolderRecalculation"/> every page below it is
    /// stored again; with <paramref name="storeUnsavedFolders"/> the folder itself is stored when it
    /// is new.
    /// </summary>
    public void RecalculateFolders(bool storeUnsavedFolders, bool forceFolderRecalculation, StoreInformation storeInformation)
    {
        if (IsNew)
        {
            if (!storeUnsavedFolders) return;
            Store(storeInformation);
        }

        foreach (var page in WebProject.PageManager.GetAllPagesDeep(this, PageActiveMode.All, PageVisibleMode.All))
        {
            if (page.ProjectFolderID == ID && !forceFolderRecalculation) continue;
            page.ProjectFolderID = ID;
            page.Store(storeInformation);
        }
    }

    private void setOrRemove(string key, string? value)
    {
        if (string.IsNullOrEmpty(value)) DynamicSettings.Remove(key);
        else DynamicSettings[key] = value!;
    }
}
