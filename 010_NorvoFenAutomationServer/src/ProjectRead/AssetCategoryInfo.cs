/*
 * Immutable record describing one asset category: identity, parent link, display names, source
 * folders, and counts of child categories and assets.
 */
namespace NorvoFen.AutomationServer.ProjectRead
{
    public sealed record AssetCategoryInfo(
        string Type,
        int Id,
        int ParentId,
        string ObjectId,
        string Name,
        string UiName,
        string UiNameIntelligent,
        string SourceFolderRelative,
        string SourceFolderAbsolute,
        int ChildCategoryCount,
        int AssetCount
    );
}
