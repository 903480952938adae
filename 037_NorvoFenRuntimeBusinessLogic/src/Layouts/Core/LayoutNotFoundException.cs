namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>The layout a project selects is not there (see <c>WebProject.GetLayout(throwOnNotExist: true)</c>).</summary>
public sealed class LayoutNotFoundException : InvalidOperationException
{
    public LayoutNotFoundException(string? layoutName, string message)
        : base(message)
    {
        LayoutName = layoutName;
    }

    /// <summary>The folder name the project selects the layout by.</summary>
    public string? LayoutName { get; }
}
