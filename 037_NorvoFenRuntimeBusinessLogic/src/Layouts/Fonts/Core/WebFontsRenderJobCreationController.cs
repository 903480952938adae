using System.Text;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>
/// The stylesheet of the web fonts a project's pages load ("media/fonts/zp-webfonts.css" of each output): made in the
/// project's temp folder, one @import of the font's stylesheet (<see cref="WebFontsRenderUrlController"/>) per font,
/// with the jobs that copy it into the output(s) of the store.
/// </summary>
public sealed class WebFontsRenderJobCreationController
{
    public const string CssFileName = @"zp-webfonts.css";

    public const string FontsFolderName = @"fonts";

    private readonly WebProject _project;
    private readonly StoreInformation _storeInformation;
    private readonly Layout _layout;

    public WebFontsRenderJobCreationController(WebProject project, StoreInformation storeInformation, Layout layout)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _storeInformation = storeInformation ?? throw new ArgumentNullException(nameof(storeInformation));
        _layout = layout ?? throw new ArgumentNullException(nameof(layout));
    }

    public sealed class GenerationResult
    {
        /// <summary>The fonts the stylesheet loads.</summary>
        public WebFontUrlInformation[] Fonts { get; init; } = Array.Empty<WebFontUrlInformation>();

        /// <summary>Per output: copy the made stylesheet (<see cref="RenderFileOperationJobInfo.AbsolutePath1"/>) to its place there.</summary>
        public List<RenderFileOperationJobInfo> JobsToCopy { get; } = new();
    }

    public GenerationResult GenerateJobsAndFiles()
    {
        var result = new GenerationResult { Fonts = new WebFontsRenderUrlController(_project).CreateWebFontsUrlList() };

        var css = new StringBuilder();
        css.AppendLine($"/* Web fonts of the layout \"{_layout.Name}\" ({result.Fonts.GetCssUrlVersionHash()}). */");
        foreach (var font in result.Fonts) css.AppendLine($"@import url(\"{font.Url}\");");

        foreach (var flavor in _storeInformation.OutputFlavor.AsArray())
        {
            var source = new FileInfo(Path.Combine(_project.SettingsGeneral.TempFolder!.FullName, @"webfonts", flavor.ToString(), CssFileName));
            Directory.CreateDirectory(source.DirectoryName!);
            File.WriteAllText(source.FullName, css.ToString());
            source.Refresh();

            var preview = flavor.IsPreview();
            result.JobsToCopy.Add(new RenderFileOperationJobInfo(
                RenderState.GetFilePath(_project, preview), new StoreInformation(flavor), source, CssFileName,
                preview ? _project.SettingsOutput.GetPreviewBaseFolder() : _project.SettingsOutput.GetOutputBaseFolder(),
                $"{WebProjectSettingsOutput.OutputMediaFolderName}/{FontsFolderName}/{CssFileName}"));
        }

        return result;
    }
}
