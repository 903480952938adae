using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class WebProjectSettingsOutput
{
    /// <summary>A page's file in the folder its output flavour is built into (filled by <c>WebProject.CompletePaths</c>).</summary>
    public const string LocalPreviewFilePath = GeneralPreviewHelper.WebBaseFolderMacro + @"/" + GeneralPreviewHelper.PageOutputRelativePathMacro;
}
