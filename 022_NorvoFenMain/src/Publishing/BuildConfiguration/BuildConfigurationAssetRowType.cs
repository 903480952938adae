namespace NorvoFen.Main.Publishing.BuildConfiguration;

/// <summary>
/// The rows of the build configuration's asset list: the fixed rows for all images, files and template files, and the rows of single elements.
/// </summary>
public enum BuildConfigurationAssetRowType
{
	AllImages,
	AllFiles,
	AllTemplates,
	OneImage,
	OneFile,
	OneOtherEntity
}
