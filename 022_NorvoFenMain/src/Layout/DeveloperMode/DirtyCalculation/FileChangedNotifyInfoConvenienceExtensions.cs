using ZetaShortPaths;

namespace NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

/// <summary>
/// Convenience functions are 'helper' functions that only can be compiled in
/// <see cref="NorvoFen.Main"/> assembly, which has <see cref="ZetaShortPaths.ZspExtensions"/> available.
/// </summary>
internal static class FileChangedNotifyInfoConvenienceExtensions
{
    /// <summary>
    /// Gets a value determining if the <paramref name="fcni"/> parameter
    /// is actually an asset (e.g. image, CSS, javascript).
    /// </summary>
    public static bool IsAsset(this FileChangedNotifyInfo fcni) =>
        //{[1 : Webs/WebsiteRootFolder/Layouts/Assets]}
        //{[2 : Webs/WebsiteRootFolder/Layouts/Widgets]}
        (fcni.FullPath.ContainsNoCase(@"\assets\") || fcni.FullPath.ContainsNoCase(@"\widgets\")) &&
        fcni.FullPath.EndsWithAnyNoCase([".less", ".css", ".js", ".png", ".gif", ".jpg", ".jpeg", ".jpe", ".svg"]);

    /// <summary>
    /// Gets a value determining if the <paramref name="fcni"/> parameter
    /// is a variant-related JSON file.
    /// </summary>
    public static bool IsVariantRelatedJson(this FileChangedNotifyInfo fcni) =>
        //{[1 : Webs/WebsiteRootFolder/Layouts/Assets/Variants.json]}
        //{[2 : Webs/WebsiteRootFolder/Layouts/Assets/Variants/P1/Values.json]}
        fcni.FullPath.ContainsNoCase(@"\variants\") &&
        (fcni.FullPath.EndsWithNoCase(@"\variants.json") || fcni.FullPath.EndsWithNoCase(@"\values.json"));
}
