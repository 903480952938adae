using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

/// <summary>The project's layout and variant, for callers that hold the project as a parameter.</summary>
public static class WebProjectLayoutAndVariantExtensions
{
    public static Layout? GetLayout(WebProject project, bool throwOnNotExist) =>
        (project ?? throw new ArgumentNullException(nameof(project))).GetLayout(throwOnNotExist);

    public static LayoutVariant? GetVariant(WebProject project, bool returnNullIfSelectedNotFound = true) =>
        (project ?? throw new ArgumentNullException(nameof(project))).GetVariant(returnNullIfSelectedNotFound);
}
