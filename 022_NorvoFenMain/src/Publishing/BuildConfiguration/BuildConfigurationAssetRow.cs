/*
 * Describes one row in the build asset list. The three parameterless factories make fixed "copy
 * all" rows under the shared "all" category. CreateJob makes a row under the "special" category
 * from a render file-operation job, using its readable name and ID. IsFixedRow separates the two
 * kinds. IsChecked is the only property that can change after construction.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Publishing.BuildConfiguration;

internal sealed class BuildConfigurationAssetRow
{
    public static BuildConfigurationAssetRow CreateAllImages() => new()
    {
        CategoryName = Resources.Str_UIBuildPublish_CategoryAll,
        Name = Resources.Str_UIBuildPublish_CopyAllImages,
        Type = BuildConfigurationAssetRowType.AllImages
    };

    public static BuildConfigurationAssetRow CreateAllFiles() => new()
    {
        CategoryName = Resources.Str_UIBuildPublish_CategoryAll,
        Name = Resources.Str_UIBuildPublish_CopyAllFiles,
        Type = BuildConfigurationAssetRowType.AllFiles
    };

    public static BuildConfigurationAssetRow CreateAllTemplates() => new()
    {
        CategoryName = Resources.Str_UIBuildPublish_CategoryAll,
        Name = Resources.Str_UIBuildPublish_CopyAllTemplateFiles,
        Type = BuildConfigurationAssetRowType.AllTemplates
    };

    /// <summary>
    /// The job's OriginalType sets the row type: Image becomes OneImage, File becomes OneFile, and
    /// any other value becomes OneOtherEntity. The caller supplies the initial checked state.
    /// </summary>
    public static BuildConfigurationAssetRow CreateJob(NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo job, bool isChecked) => new()
    {
        CategoryName = Resources.Str_UIBuildPublish_CategorySpecial,
        Name = job.UserReadableName,
        Type = job.OriginalType switch
        {
            RuntimeBusinessLogic.Webbing.PublishingSettings.FileOperationOriginalType.Image => BuildConfigurationAssetRowType.OneImage,
            RuntimeBusinessLogic.Webbing.PublishingSettings.FileOperationOriginalType.File => BuildConfigurationAssetRowType.OneFile,
            _ => BuildConfigurationAssetRowType.OneOtherEntity
        },
        JobId = job.ID,
        IsChecked = isChecked
    };

    public required string Name { get; init; }
    public required string CategoryName { get; init; }
    public required BuildConfigurationAssetRowType Type { get; init; }
    /// <summary>
    /// The fixed factories never set JobId, so it stays 0 on those rows.
    /// </summary>
    public long JobId { get; init; }
    public bool IsChecked { get; set; }
    /// <summary>
    /// True only for the three All* types, so rows from CreateJob are never fixed.
    /// </summary>
    public bool IsFixedRow =>
        Type is BuildConfigurationAssetRowType.AllImages
            or BuildConfigurationAssetRowType.AllFiles
            or BuildConfigurationAssetRowType.AllTemplates;
}
